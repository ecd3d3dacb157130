// Stand-in for Android's android.content.ContentResolver: content://<authority>/<path> is the file <data>/content/<authority>/<path>.
package android.content;

import android.net.Uri;
import java.io.File;
import java.io.FileInputStream;
import java.io.FileNotFoundException;
import java.io.InputStream;

public class ContentResolver {
    private final File root;

    ContentResolver(File root) { this.root = root; }

    public final InputStream openInputStream(Uri uri) throws FileNotFoundException {
        if (!"content".equals(uri.getScheme()) || uri.getAuthority() == null)
            throw new FileNotFoundException("No content provider: " + uri);
        File file = new File(new File(root, uri.getAuthority()), uri.getPath() == null ? "" : uri.getPath());
        if (!file.isFile())
            throw new FileNotFoundException("No content at " + uri);
        return new FileInputStream(file);
    }
}
