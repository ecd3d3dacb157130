package com.elvavan.urlimageviewhelper;

import android.content.Context;
import android.net.Uri;
import java.io.InputStream;
import java.util.concurrent.Callable;

/** content: urls, read through the context's ContentResolver. */
public class ContentUrlDownloader implements UrlDownloader {
    public ContentUrlDownloader() {}

    @Override
    public void download(final Context context, final String url, String filename, UrlDownloaderCallback callback, Runnable completion) {
        UrlImageViewHelper.deliver(this, new Callable<InputStream>() {
            public InputStream call() throws Exception {
                return context.getContentResolver().openInputStream(Uri.parse(url));
            }
        }, null, callback, completion);
    }

    @Override
    public boolean allowCache() {
        return false;
    }

    @Override
    public boolean canDownloadUrl(String url) {
        return url.startsWith("content:");
    }
}
