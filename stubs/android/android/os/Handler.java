// Stand-in for Android's android.os.Handler: posts work to its looper's queue.
package android.os;

public class Handler {
    private final Looper looper;

    public Handler(Looper looper) { this.looper = looper; }

    public final boolean post(Runnable r) { return looper.queue.offer(r); }
}
