package com.elvavan.urlimageviewhelper;

import android.content.Context;
import android.net.Uri;
import android.provider.ContactsContract;
import java.io.InputStream;
import java.util.concurrent.Callable;

/** Contact urls (under ContactsContract.Contacts.CONTENT_URI): the contact's photo. */
public class ContactContentUrlDownloader implements UrlDownloader {
    public ContactContentUrlDownloader() {}

    @Override
    public void download(final Context context, final String url, String filename, UrlDownloaderCallback callback, Runnable completion) {
        UrlImageViewHelper.deliver(this, new Callable<InputStream>() {
            public InputStream call() {
                return ContactsContract.Contacts.openContactPhotoInputStream(context.getContentResolver(), Uri.parse(url));
            }
        }, null, callback, completion);
    }

    @Override
    public boolean allowCache() {
        return false;
    }

    @Override
    public boolean canDownloadUrl(String url) {
        return url.startsWith(ContactsContract.Contacts.CONTENT_URI.toString());
    }
}
