// Stand-in for Android's android.graphics.BitmapFactory: decodes with javax.imageio (PNG, JPEG, GIF, BMP).
package android.graphics;

import java.awt.image.BufferedImage;
import java.io.FileInputStream;
import java.io.IOException;
import java.io.InputStream;
import java.util.Iterator;
import javax.imageio.ImageIO;
import javax.imageio.ImageReadParam;
import javax.imageio.ImageReader;
import javax.imageio.stream.ImageInputStream;

public class BitmapFactory {
    public static class Options {
        public boolean inJustDecodeBounds;
        public int inSampleSize;
        public int outWidth;
        public int outHeight;
    }

    public static Bitmap decodeFile(String pathName) {
        return decodeFile(pathName, null);
    }

    public static Bitmap decodeFile(String pathName, Options opts) {
        try (InputStream in = new FileInputStream(pathName)) {
            return decodeStream(in, null, opts);
        } catch (IOException e) {
            return null;
        }
    }

    // Undecodable data gives null; inJustDecodeBounds only fills outWidth/outHeight; inSampleSize n > 1 keeps every n-th pixel.
    public static Bitmap decodeStream(InputStream is, Rect outPadding, Options opts) {
        ImageReader reader = null;
        try (ImageInputStream in = ImageIO.createImageInputStream(is)) {
            Iterator<ImageReader> readers = in == null ? null : ImageIO.getImageReaders(in);
            if (readers == null || !readers.hasNext())
                return null;
            reader = readers.next();
            reader.setInput(in, true, true);
            if (opts != null) {
                opts.outWidth = reader.getWidth(0);
                opts.outHeight = reader.getHeight(0);
                if (opts.inJustDecodeBounds)
                    return null;
            }
            ImageReadParam param = reader.getDefaultReadParam();
            int n = opts == null ? 1 : Math.max(1, opts.inSampleSize);
            param.setSourceSubsampling(n, n, 0, 0);
            BufferedImage image = reader.read(0, param);
            if (opts != null) {
                opts.outWidth = image.getWidth();
                opts.outHeight = image.getHeight();
            }
            return new Bitmap(image);
        } catch (IOException | RuntimeException e) {
            return null;
        } finally {
            if (reader != null)
                reader.dispose();
        }
    }
}
