// Stand-in for Android's android.os.Build: a KitKat (API 19) device.
package android.os;

public class Build {
    public static class VERSION {
        public static final int SDK_INT = 19;
    }
}
