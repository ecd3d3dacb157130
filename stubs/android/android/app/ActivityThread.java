// Stand-in for Android's android.app.ActivityThread: hands out the process's one Application, made on first use.
package android.app;

import java.io.IOException;
import java.io.UncheckedIOException;
import java.nio.file.Files;

public final class ActivityThread {
    private static Application application;

    private ActivityThread() {}

    public static synchronized Application currentApplication() {
        if (application == null) {
            try {
                application = new Application(Files.createTempDirectory("android-data").toFile());
            } catch (IOException e) {
                throw new UncheckedIOException(e);
            }
        }
        return application;
    }
}
