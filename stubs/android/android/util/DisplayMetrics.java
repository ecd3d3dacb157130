// Stand-in for Android's android.util.DisplayMetrics: a fixed phone-sized screen.
package android.util;

public class DisplayMetrics {
    public int widthPixels = 480;
    public int heightPixels = 800;
}
