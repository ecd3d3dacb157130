// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): the Java side of Android.Runtime.InputStreamAdapter, an InputStream reading from a .NET Stream.
package mono.android;

import java.io.IOException;
import java.io.InputStream;

public final class InputStreamAdapter extends InputStream {
    private boolean closed;

    @Override
    public int read() throws IOException {
        byte[] one = new byte[1];
        return read(one, 0, 1) <= 0 ? -1 : one[0] & 0xff;
    }

    @Override
    public int read(byte[] b, int off, int len) throws IOException {
        if (closed)
            throw new IOException("stream closed");
        if (len == 0)
            return 0;
        return (Integer) Managed.invoke(this, "read([BII)I", new Object[] { b, off, len });
    }

    @Override
    public void close() {
        if (!closed) {
            closed = true;
            Managed.invoke(this, "close()V", null);
        }
    }
}
