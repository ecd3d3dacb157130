// Stand-in for Android's android.graphics.drawable.Drawable: a plain base class.
package android.graphics.drawable;

public class Drawable {
}
