package com.elvavan.urlimageviewhelper;

import android.graphics.drawable.Drawable;

/** url -> the drawable shown for it, shared by the whole process. */
public final class DrawableCache extends SoftReferenceHashTable<String, Drawable> {
    private static final DrawableCache instance = new DrawableCache();

    private DrawableCache() {}

    public static DrawableCache getInstance() {
        return instance;
    }
}
