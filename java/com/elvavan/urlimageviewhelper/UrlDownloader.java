package com.elvavan.urlimageviewhelper;

import android.content.Context;
import java.io.InputStream;

/**
 * Fetches the image of a url. download() returns at once; off the caller's thread the downloader
 * calls callback.onDownloadComplete(this, stream, null) with the fetched bytes, or (this, null, path)
 * when the image already sits in a local file, and then always runs completion.
 * filename is the path where the helper keeps url's cache file.
 */
public interface UrlDownloader {
    interface UrlDownloaderCallback {
        void onDownloadComplete(UrlDownloader downloader, InputStream in, String filename);
    }

    void download(Context context, String url, String filename, UrlDownloaderCallback callback, Runnable completion);

    boolean allowCache();

    boolean canDownloadUrl(String url);
}
