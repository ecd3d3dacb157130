// Stand-in for Android's android.widget.ImageView: holds the drawable it shows (set on the main looper, read anywhere).
package android.widget;

import android.content.Context;
import android.content.res.Resources;
import android.graphics.drawable.Drawable;

public class ImageView {
    private final Context context;
    private volatile Drawable drawable;

    public ImageView(Context context) { this.context = context; }

    public void setImageDrawable(Drawable drawable) { this.drawable = drawable; }
    public Drawable getDrawable() { return drawable; }
    public final Context getContext() { return context; }
    public Resources getResources() { return context.getResources(); }
}
