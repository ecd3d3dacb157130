// Stand-in for Apache HttpCore's org.apache.http.NameValuePair (shipped with Android): a name and a value.
package org.apache.http;

public interface NameValuePair {
    String getName();
    String getValue();
}
