package com.elvavan.urlimageviewhelper;

import android.content.Context;
import java.io.InputStream;
import java.net.HttpURLConnection;
import java.net.URL;
import java.util.ArrayList;
import java.util.concurrent.Callable;
import org.apache.http.NameValuePair;

/** http and https urls; follows redirects (also between http and https); any final status but 200 is a failure. */
public class HttpUrlDownloader implements UrlDownloader {
    private static final int MAX_REDIRECTS = 10;
    private volatile UrlImageViewHelper.RequestPropertiesCallback requestPropertiesCallback;

    public HttpUrlDownloader() {}

    public UrlImageViewHelper.RequestPropertiesCallback getRequestPropertiesCallback() {
        return requestPropertiesCallback;
    }

    public void setRequestPropertiesCallback(UrlImageViewHelper.RequestPropertiesCallback callback) {
        requestPropertiesCallback = callback;
    }

    @Override
    public void download(final Context context, final String url, String filename, UrlDownloaderCallback callback, Runnable completion) {
        UrlImageViewHelper.deliver(this, new Callable<InputStream>() {
            public InputStream call() throws Exception {
                UrlImageViewHelper.RequestPropertiesCallback headers = requestPropertiesCallback;
                ArrayList<NameValuePair> properties = headers == null ? null : headers.getHeadersForRequest(context, url);
                URL target = new URL(url);
                for (int i = 0; i <= MAX_REDIRECTS; i++) {
                    HttpURLConnection connection = (HttpURLConnection) target.openConnection();
                    connection.setInstanceFollowRedirects(false);
                    if (properties != null)
                        for (NameValuePair pair : properties)
                            connection.addRequestProperty(pair.getName(), pair.getValue());
                    int status = connection.getResponseCode();
                    String location = connection.getHeaderField("Location");
                    if (status == HttpURLConnection.HTTP_OK)
                        return connection.getInputStream();
                    connection.disconnect();
                    if (status < 300 || status > 399 || location == null)
                        return null;
                    target = new URL(target, location);
                }
                return null;
            }
        }, null, callback, completion);
    }

    @Override
    public boolean allowCache() {
        return true;
    }

    @Override
    public boolean canDownloadUrl(String url) {
        return url.startsWith("http://") || url.startsWith("https://");
    }
}
