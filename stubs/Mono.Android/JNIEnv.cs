// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): JNIEnv, the JNI calls the binding makes, against a JDK JVM started in-process on first use.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Android.Runtime {
	public static unsafe class JNIEnv {
		const int Version = 0x00010008; // JNI_VERSION_1_8
		static IntPtr vm;
		[ThreadStatic] static IntPtr env;
		static readonly object startLock = new object ();
		static readonly ConcurrentDictionary<string, IntPtr> classes = new ();
		static readonly ConcurrentDictionary<(string, string, string, bool), IntPtr> methods = new ();

		struct InitArgs { public int version, nOptions; public IntPtr options; public byte ignoreUnrecognized; }

		// This thread's JNIEnv*: starts the JVM on first use, attaches unknown threads as daemons.
		internal static IntPtr Env {
			get {
				if (env != IntPtr.Zero)
					return env;
				if (Volatile.Read (ref vm) == IntPtr.Zero)
					Start ();
				if (env != IntPtr.Zero)
					return env;
				IntPtr e;
				var f = *(IntPtr**) vm;
				if (((delegate* unmanaged<IntPtr, IntPtr*, int, int>) f [6]) (vm, &e, Version) != 0)
					Ok (((delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>) f [7]) (vm, &e, IntPtr.Zero), "AttachCurrentThreadAsDaemon");
				return env = e;
			}
		}

		static void Start ()
		{
			lock (startLock) {
				if (vm != IntPtr.Zero)
					return;
				var create = (delegate* unmanaged<IntPtr*, IntPtr*, InitArgs*, int>) NativeLibrary.GetExport (NativeLibrary.Load (FindJvm ()), "JNI_CreateJavaVM");
				var jars = Directory.GetFiles (AppContext.BaseDirectory, "*.jar");
				// -Xrs: leave SIGINT/SIGTERM/SIGQUIT/SIGHUP to .NET; the JVM keeps the signals it needs (SIGSEGV, ...) and chains the rest.
				string [] options = { "-Djava.class.path=" + string.Join (Path.PathSeparator, jars), "-Xrs" };
				var opts = stackalloc IntPtr [options.Length * 2];
				for (int i = 0; i < options.Length; i++) {
					opts [2 * i] = Marshal.StringToCoTaskMemUTF8 (options [i]);
					opts [2 * i + 1] = IntPtr.Zero;
				}
				var args = new InitArgs { version = Version, nOptions = options.Length, options = (IntPtr) opts };
				IntPtr v, e;
				int rc = create (&v, &e, &args);
				for (int i = 0; i < options.Length; i++)
					Marshal.FreeCoTaskMem (opts [2 * i]);
				Ok (rc, "JNI_CreateJavaVM");
				env = e;
				Peers.Start ();
				Volatile.Write (ref vm, v);
			}
		}

		// JAVA_HOME, else the real path of `java` on PATH: <home>/bin/java -> <home>/lib/server/libjvm.so.
		static string FindJvm ()
		{
			var home = Environment.GetEnvironmentVariable ("JAVA_HOME");
			if (string.IsNullOrEmpty (home)) {
				var java = (Environment.GetEnvironmentVariable ("PATH") ?? "").Split (Path.PathSeparator)
					.Select (d => Path.Combine (d, "java")).FirstOrDefault (File.Exists)
					?? throw new InvalidOperationException ("JVM not found: set JAVA_HOME or put java on PATH");
				java = new FileInfo (java).ResolveLinkTarget (true)?.FullName ?? java;
				home = Path.GetDirectoryName (Path.GetDirectoryName (java));
			}
			return Path.Combine (home, "lib", "server", "libjvm.so");
		}

		static void Ok (int rc, string what)
		{
			if (rc != 0)
				throw new InvalidOperationException ($"{what} failed: {rc}");
		}

		static IntPtr Fn (IntPtr e, int index) => (*(IntPtr**) e) [index];

		// A pending Java exception is cleared and rethrown as Java.Lang.Throwable with its toString().
		static void Check (IntPtr e)
		{
			IntPtr ex = ((delegate* unmanaged<IntPtr, IntPtr>) Fn (e, 15)) (e);
			if (ex == IntPtr.Zero)
				return;
			((delegate* unmanaged<IntPtr, void>) Fn (e, 17)) (e);
			string text = GetString (CallObjectMethod (ex, Method ("java/lang/Object", "toString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			DeleteLocalRef (ex);
			// Every Java exception reaches .NET as the base Java.Lang.Throwable carrying only its
			// text, unlike Mono.Android, which raises the matching bound type, so a catch for
			// Java.IO.IOException or another subclass matches there but never here.
			throw new Java.Lang.Throwable (text);
		}

		// JNI functions of the form f(env, a) and f(env, a, b); jboolean results are read from the low byte.
		static IntPtr Raw (int index, IntPtr a)
		{
			IntPtr e = Env, r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn (e, index)) (e, a);
			Check (e);
			return r;
		}

		static IntPtr Raw (int index, IntPtr a, IntPtr b)
		{
			IntPtr e = Env, r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>) Fn (e, index)) (e, a, b);
			Check (e);
			return r;
		}

		// The one helper behind every Call*MethodA / NewObjectA: each returns in the integer register
		// (void leaves it unused), so callers narrow the 64-bit result to jboolean, jint or jobject.
		static long CallA (int index, IntPtr target, IntPtr klass, IntPtr method, JValue [] args)
		{
			IntPtr e = Env;
			long r;
			fixed (JValue* p = args)
				r = klass == IntPtr.Zero
					? ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, long>) Fn (e, index)) (e, target, method, p)
					: ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, long>) Fn (e, index)) (e, target, klass, method, p);
			Check (e);
			return r;
		}

		static IntPtr Id (int index, IntPtr klass, string name, string sig)
		{
			IntPtr e = Env, n = Marshal.StringToCoTaskMemUTF8 (name), s = Marshal.StringToCoTaskMemUTF8 (sig);
			try {
				var r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) Fn (e, index)) (e, klass, n, s);
				Check (e);
				return r;
			} finally {
				Marshal.FreeCoTaskMem (n);
				Marshal.FreeCoTaskMem (s);
			}
		}

		// Global reference to the class, cached by name.
		public static IntPtr FindClass (string classname) => classes.GetOrAdd (classname, name => {
			IntPtr n = Marshal.StringToCoTaskMemUTF8 (name);
			try {
				IntPtr local = Raw (6, n);
				IntPtr global = NewGlobalRef (local);
				DeleteLocalRef (local);
				return global;
			} finally {
				Marshal.FreeCoTaskMem (n);
			}
		});

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Id (33, kls, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => Id (113, kls, name, signature);

		internal static IntPtr Method (string cls, string name, string sig, bool isStatic = false) =>
			methods.GetOrAdd ((cls, name, sig, isStatic), k => Id (k.Item4 ? 113 : 33, FindClass (k.Item1), k.Item2, k.Item3));

		public static IntPtr NewGlobalRef (IntPtr jobject) => Raw (21, jobject);
		public static void DeleteGlobalRef (IntPtr jobject) { if (jobject != IntPtr.Zero) Raw (22, jobject); }
		public static void DeleteLocalRef (IntPtr jobject) { if (jobject != IntPtr.Zero) Raw (23, jobject); }
		internal static IntPtr NewLocalRef (IntPtr jobject) => Raw (25, jobject);
		internal static bool IsSameObject (IntPtr a, IntPtr b) => (byte) Raw (24, a, b) != 0;
		internal static IntPtr AllocObject (IntPtr klass) => Raw (27, klass);
		public static IntPtr GetObjectClass (IntPtr jobject) => Raw (31, jobject);
		internal static IntPtr GetSuperclass (IntPtr klass) => Raw (10, klass);
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => (byte) Raw (32, obj, clazz) != 0;

		internal static void Release (IntPtr handle, JniHandleOwnership transfer)
		{
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (handle);
			else if (transfer == JniHandleOwnership.TransferGlobalRef)
				DeleteGlobalRef (handle);
		}

		public static IntPtr NewString (string text)
		{
			if (text == null)
				return IntPtr.Zero;
			IntPtr e = Env, r;
			fixed (char* p = text)
				r = ((delegate* unmanaged<IntPtr, char*, int, IntPtr>) Fn (e, 163)) (e, p, text.Length);
			Check (e);
			return r;
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return null;
			IntPtr e = Env;
			int len = (int) Raw (164, value);
			var s = new string ('\0', len);
			fixed (char* p = s)
				((delegate* unmanaged<IntPtr, IntPtr, int, int, char*, void>) Fn (e, 220)) (e, value, 0, len, p);
			Check (e);
			Release (value, transfer);
			return s;
		}

		// Java class name in JNI form (java/lang/String, a/B$C).
		internal static string ClassName (IntPtr klass) =>
			GetString (CallObjectMethod (klass, Method ("java/lang/Class", "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef).Replace ('.', '/');

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			IntPtr c = GetObjectClass (jobject);
			try { return ClassName (c); } finally { DeleteLocalRef (c); }
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) =>
			value == null || value.Handle == IntPtr.Zero ? IntPtr.Zero : NewLocalRef (value.Handle);

		// AllocObject-style creation: the object exists (and gets its managed peer) before its constructor runs.
		public static IntPtr StartCreateInstance (IntPtr jniClass, IntPtr constructorId, params JValue [] constructorParameters) => AllocObject (jniClass);

		public static void FinishCreateInstance (IntPtr instance, IntPtr jniClass, IntPtr constructorId, params JValue [] constructorParameters) =>
			CallNonvirtualVoidMethod (instance, jniClass, constructorId, constructorParameters);

		// For managed types: the Java class is the type's bound class or its generated peer class.
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue [] constructorParameters) =>
			AllocObject (Peers.ClassFor (type, jniCtorSignature));

		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue [] constructorParameters)
		{
			IntPtr c = GetObjectClass (instance);
			try {
				CallNonvirtualVoidMethod (instance, c, GetMethodID (c, "<init>", jniCtorSignature), constructorParameters);
			} finally {
				DeleteLocalRef (c);
			}
		}

		internal static IntPtr NewObject (string cls, string sig, params JValue [] args) => (IntPtr) CallA (30, FindClass (cls), IntPtr.Zero, Method (cls, "<init>", sig), args);

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (IntPtr) CallA (36, jobject, IntPtr.Zero, jmethod, parms);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (byte) CallA (39, jobject, IntPtr.Zero, jmethod, parms) != 0;
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (int) CallA (51, jobject, IntPtr.Zero, jmethod, parms);
		internal static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => CallA (54, jobject, IntPtr.Zero, jmethod, parms);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => CallA (63, jobject, IntPtr.Zero, jmethod, parms);

		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (IntPtr) CallA (66, jobject, jclass, jmethod, parms);
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (byte) CallA (69, jobject, jclass, jmethod, parms) != 0;
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (int) CallA (81, jobject, jclass, jmethod, parms);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallA (93, jobject, jclass, jmethod, parms);

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (IntPtr) CallA (116, jclass, IntPtr.Zero, jmethod, parms);
		public static bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (byte) CallA (119, jclass, IntPtr.Zero, jmethod, parms) != 0;
		public static int CallStaticIntMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (int) CallA (131, jclass, IntPtr.Zero, jmethod, parms);
		public static void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => CallA (143, jclass, IntPtr.Zero, jmethod, parms);

		// byte[] and Object[] access for the stream adapters and the peers' entry point.
		internal static IntPtr NewByteArray (int length) => Raw (176, (IntPtr) length);
		internal static IntPtr GetObjectArrayElement (IntPtr array, int index) => Raw (173, array, (IntPtr) index);

		internal static void CopyArray (IntPtr array, int start, byte [] buffer, int offset, int count, bool toJava)
		{
			IntPtr e = Env;
			fixed (byte* p = buffer)
				((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>) Fn (e, toJava ? 208 : 200)) (e, array, start, count, p + offset);
			Check (e);
		}

		internal static void ThrowNew (string cls, string message)
		{
			IntPtr e = Env, m = Marshal.StringToCoTaskMemUTF8 (message);
			((delegate* unmanaged<IntPtr, IntPtr, IntPtr, int>) Fn (e, 14)) (e, FindClass (cls), m);
			Marshal.FreeCoTaskMem (m);
		}

		internal static void RegisterNative (string cls, string name, string sig, IntPtr function)
		{
			IntPtr e = Env;
			var m = stackalloc IntPtr [3] { Marshal.StringToCoTaskMemUTF8 (name), Marshal.StringToCoTaskMemUTF8 (sig), function };
			int rc = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr*, int, int>) Fn (e, 215)) (e, FindClass (cls), m, 1);
			Marshal.FreeCoTaskMem (m [0]);
			Marshal.FreeCoTaskMem (m [1]);
			Check (e);
			Ok (rc, "RegisterNatives");
		}
	}
}
