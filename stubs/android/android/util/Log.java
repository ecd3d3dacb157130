// Stand-in for Android's android.util.Log: prints to System.err.
package android.util;

public final class Log {
    private Log() {}

    public static int w(String tag, String msg, Throwable tr) {
        System.err.println("W/" + tag + ": " + msg + (tr == null ? "" : ": " + tr));
        return 0;
    }
}
