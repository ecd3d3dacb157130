package com.elvavan.urlimageviewhelper;

import android.content.Context;
import android.net.Uri;

/** file: urls: hands over the file's path, nothing to cache. */
public class FileUrlDownloader implements UrlDownloader {
    public FileUrlDownloader() {}

    @Override
    public void download(Context context, String url, String filename, UrlDownloaderCallback callback, Runnable completion) {
        UrlImageViewHelper.deliver(this, null, Uri.parse(url).getPath(), callback, completion);
    }

    @Override
    public boolean allowCache() {
        return false;
    }

    @Override
    public boolean canDownloadUrl(String url) {
        return url.startsWith("file:");
    }
}
