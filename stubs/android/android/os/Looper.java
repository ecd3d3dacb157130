// Stand-in for Android's android.os.Looper: the main looper is one daemon thread running posted work in order.
package android.os;

import java.util.concurrent.BlockingQueue;
import java.util.concurrent.LinkedBlockingQueue;

public final class Looper {
    private static Looper main;
    final BlockingQueue<Runnable> queue = new LinkedBlockingQueue<Runnable>();

    private Looper() {
        Thread thread = new Thread(new Runnable() {
            public void run() {
                while (true) {
                    try {
                        queue.take().run();
                    } catch (Throwable t) {
                        t.printStackTrace();
                    }
                }
            }
        }, "main");
        thread.setDaemon(true);
        thread.start();
    }

    public static synchronized Looper getMainLooper() {
        if (main == null)
            main = new Looper();
        return main;
    }
}
