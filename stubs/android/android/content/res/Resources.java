// Stand-in for Android's android.content.res.Resources: drawable <id> is <data>/res/drawable/<id>.png; a fixed display.
package android.content.res;

import android.graphics.Bitmap;
import android.graphics.BitmapFactory;
import android.graphics.drawable.BitmapDrawable;
import android.graphics.drawable.Drawable;
import android.util.DisplayMetrics;
import java.io.File;

public class Resources {
    private final File root;
    private final DisplayMetrics metrics = new DisplayMetrics();

    public Resources(File root) { this.root = root; }

    public Drawable getDrawable(int id) throws NotFoundException {
        File file = new File(root, "drawable/" + id + ".png");
        Bitmap bitmap = file.isFile() ? BitmapFactory.decodeFile(file.getPath()) : null;
        if (bitmap == null)
            throw new NotFoundException("Resource ID #0x" + Integer.toHexString(id));
        return new BitmapDrawable(this, bitmap);
    }

    public DisplayMetrics getDisplayMetrics() { return metrics; }

    public static class NotFoundException extends RuntimeException {
        public NotFoundException(String name) { super(name); }
    }
}
