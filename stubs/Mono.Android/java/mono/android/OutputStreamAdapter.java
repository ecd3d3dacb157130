// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): the Java side of Android.Runtime.OutputStreamAdapter, an OutputStream writing into a .NET Stream.
package mono.android;

import java.io.IOException;
import java.io.OutputStream;

public final class OutputStreamAdapter extends OutputStream {
    private boolean closed;

    @Override
    public void write(int b) throws IOException {
        write(new byte[] { (byte) b }, 0, 1);
    }

    @Override
    public void write(byte[] b, int off, int len) throws IOException {
        if (closed)
            throw new IOException("stream closed");
        Managed.invoke(this, "write([BII)V", new Object[] { b, off, len });
    }

    @Override
    public void flush() throws IOException {
        if (!closed)
            Managed.invoke(this, "flush()V", null);
    }

    @Override
    public void close() {
        if (!closed) {
            closed = true;
            Managed.invoke(this, "close()V", null);
        }
    }
}
