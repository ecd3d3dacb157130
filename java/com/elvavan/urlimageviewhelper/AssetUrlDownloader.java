package com.elvavan.urlimageviewhelper;

import android.content.Context;
import java.io.InputStream;
import java.util.concurrent.Callable;

/** file:///android_asset/<path> urls, read from the context's assets. */
public class AssetUrlDownloader implements UrlDownloader {
    private static final String PREFIX = "file:///android_asset/";

    public AssetUrlDownloader() {}

    @Override
    public void download(final Context context, final String url, String filename, UrlDownloaderCallback callback, Runnable completion) {
        UrlImageViewHelper.deliver(this, new Callable<InputStream>() {
            public InputStream call() throws Exception {
                return context.getAssets().open(url.substring(PREFIX.length()));
            }
        }, null, callback, completion);
    }

    @Override
    public boolean allowCache() {
        return false;
    }

    @Override
    public boolean canDownloadUrl(String url) {
        return url.startsWith(PREFIX);
    }
}
