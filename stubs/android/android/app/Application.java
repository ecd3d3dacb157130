// Stand-in for Android's android.app.Application: the process's one application context, over a fresh data folder.
package android.app;

import android.content.Context;
import java.io.File;

public class Application extends Context {
    Application(File data) { super(data); }
}
