// Stand-in for Android's android.net.Uri: scheme:[//authority][path][?query][#fragment], path percent-decoded.
package android.net;

import java.io.UnsupportedEncodingException;
import java.net.URLDecoder;

public final class Uri {
    private final String text;
    private String scheme, authority, path;

    private Uri(String text) {
        this.text = text;
        String rest = text;
        int colon = rest.indexOf(':'), slash = rest.indexOf('/');
        if (colon > 0 && (slash < 0 || colon < slash)) {
            scheme = rest.substring(0, colon);
            rest = rest.substring(colon + 1);
        }
        int end = rest.length();
        for (char c : new char[] { '?', '#' })
            if (rest.indexOf(c) >= 0)
                end = Math.min(end, rest.indexOf(c));
        rest = rest.substring(0, end);
        if (rest.startsWith("//")) {
            int cut = rest.indexOf('/', 2);
            authority = rest.substring(2, cut < 0 ? rest.length() : cut);
            rest = cut < 0 ? "" : rest.substring(cut);
        }
        try {
            path = URLDecoder.decode(rest.replace("+", "%2B"), "UTF-8");
        } catch (UnsupportedEncodingException | IllegalArgumentException e) {
            path = rest;
        }
    }

    public static Uri parse(String uriString) { return new Uri(uriString); }

    public String getScheme() { return scheme; }
    public String getAuthority() { return authority == null || authority.isEmpty() ? null : authority; }
    public String getPath() { return path; }
    public String toString() { return text; }
}
