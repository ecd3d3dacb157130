// Stand-in for Android's android.graphics.Bitmap: wraps a java.awt.image.BufferedImage (ARGB_8888-sized).
package android.graphics;

import java.awt.image.BufferedImage;

public final class Bitmap {
    private final BufferedImage image;

    Bitmap(BufferedImage image) { this.image = image; }

    public int getWidth() { return image.getWidth(); }
    public int getHeight() { return image.getHeight(); }
    public int getRowBytes() { return image.getWidth() * 4; }
    public int getByteCount() { return getRowBytes() * getHeight(); }
}
