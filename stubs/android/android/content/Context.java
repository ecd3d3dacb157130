// Stand-in for Android's android.content.Context: the application's folders under one data folder.
package android.content;

import android.app.ActivityThread;
import android.content.res.AssetManager;
import android.content.res.Resources;
import java.io.File;

public class Context {
    private final File data;
    private final Resources resources;
    private final ContentResolver resolver;
    private final AssetManager assets;

    protected Context(File data) {
        this.data = data;
        for (String dir : new String[] { "cache", "files", "assets", "content", "res/drawable" })
            new File(data, dir).mkdirs();
        resources = new Resources(new File(data, "res"));
        resolver = new ContentResolver(new File(data, "content"));
        assets = new AssetManager(new File(data, "assets"));
    }

    public Resources getResources() { return resources; }
    public ContentResolver getContentResolver() { return resolver; }
    public AssetManager getAssets() { return assets; }
    public File getCacheDir() { return new File(data, "cache"); }
    public File getFilesDir() { return new File(data, "files"); }
    public Context getApplicationContext() { return ActivityThread.currentApplication(); }
}
