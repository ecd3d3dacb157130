// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): the one native entry point into managed code, and the compiler of managed peers' Java classes.
package mono.android;

import java.io.ByteArrayOutputStream;
import java.io.OutputStream;
import java.io.StringWriter;
import java.net.URI;
import java.util.HashMap;
import java.util.List;
import java.util.Map;
import javax.tools.FileObject;
import javax.tools.ForwardingJavaFileManager;
import javax.tools.JavaCompiler;
import javax.tools.JavaFileManager;
import javax.tools.JavaFileObject;
import javax.tools.SimpleJavaFileObject;
import javax.tools.ToolProvider;

public final class Managed {
    private Managed() {}

    /** Calls the member (name + JNI signature) of self's managed peer; registered by the .NET runtime. */
    public static native Object invoke(Object self, String member, Object[] args);

    /** Compiles one class from source in memory and loads it (parent: the system class loader). */
    public static Class<?> compile(String name, String source) throws ClassNotFoundException {
        JavaCompiler javac = ToolProvider.getSystemJavaCompiler();
        Map<String, ByteArrayOutputStream> classes = new HashMap<>();
        JavaFileManager files = new ForwardingJavaFileManager<JavaFileManager>(javac.getStandardFileManager(null, null, null)) {
            @Override
            public JavaFileObject getJavaFileForOutput(Location location, String className, JavaFileObject.Kind kind, FileObject sibling) {
                return new SimpleJavaFileObject(URI.create("mem:///" + className.replace('.', '/') + kind.extension), kind) {
                    @Override
                    public OutputStream openOutputStream() {
                        ByteArrayOutputStream out = new ByteArrayOutputStream();
                        classes.put(className, out);
                        return out;
                    }
                };
            }
        };
        JavaFileObject unit = new SimpleJavaFileObject(URI.create("mem:///" + name.replace('.', '/') + ".java"), JavaFileObject.Kind.SOURCE) {
            @Override
            public CharSequence getCharContent(boolean ignoreEncodingErrors) {
                return source;
            }
        };
        StringWriter errors = new StringWriter();
        List<String> options = List.of("-nowarn", "-classpath", System.getProperty("java.class.path"));
        if (!javac.getTask(errors, files, null, options, null, List.of(unit)).call())
            throw new IllegalStateException("cannot compile " + name + ":\n" + errors + "\n" + source);
        return new ClassLoader(ClassLoader.getSystemClassLoader()) {
            @Override
            protected Class<?> findClass(String className) throws ClassNotFoundException {
                ByteArrayOutputStream out = classes.get(className);
                if (out == null)
                    throw new ClassNotFoundException(className);
                byte[] bytes = out.toByteArray();
                return defineClass(className, bytes, 0, bytes.length);
            }
        }.loadClass(name);
    }
}
