package com.elvavan.urlimageviewhelper;

import android.graphics.Bitmap;

/** url -> bitmap, bounded by the bitmaps' bytes. */
public class LruBitmapCache extends LruCache<String, Bitmap> {
    public LruBitmapCache(int maxSize) {
        super(maxSize);
    }

    @Override
    protected int sizeOf(String key, Bitmap value) {
        return value.getRowBytes() * value.getHeight();
    }
}
