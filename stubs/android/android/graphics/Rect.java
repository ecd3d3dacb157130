// Stand-in for Android's android.graphics.Rect: only a parameter type of BitmapFactory.decodeStream.
package android.graphics;

public final class Rect {
}
