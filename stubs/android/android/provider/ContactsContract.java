// Stand-in for Android's android.provider.ContactsContract: a contact's photo is its URI + "/photo" through the resolver.
package android.provider;

import android.content.ContentResolver;
import android.net.Uri;
import java.io.FileNotFoundException;
import java.io.InputStream;

public final class ContactsContract {
    private ContactsContract() {}

    public static class Contacts {
        public static final Uri CONTENT_URI = Uri.parse("content://com.android.contacts/contacts");

        public static InputStream openContactPhotoInputStream(ContentResolver cr, Uri contactUri) {
            try {
                return cr.openInputStream(Uri.parse(contactUri + "/photo"));
            } catch (FileNotFoundException e) {
                return null;
            }
        }
    }
}
