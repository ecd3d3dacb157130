// Stand-in for Android's android.content.res.AssetManager: assets are the files under <data>/assets.
package android.content.res;

import java.io.File;
import java.io.FileInputStream;
import java.io.IOException;
import java.io.InputStream;

public final class AssetManager {
    private final File root;

    public AssetManager(File root) { this.root = root; }

    public final InputStream open(String fileName) throws IOException {
        return new FileInputStream(new File(root, fileName));
    }
}
