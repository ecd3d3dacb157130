// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): Java.Lang.Object (a Java object's wrapper or managed peer), Throwable, IRunnable; Java.IO.File.
using System;
using Android.Runtime;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject {
		IntPtr handle;
		int hash;

		// A managed subclass gets a Java peer of its generated class; Java can then call its overrides.
		public Object () : this (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "()V");
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				Take (handle, transfer, false);
		}

		~Object () => Dispose (false);

		public IntPtr Handle => handle;

		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass ("java/lang/Object");
		protected virtual Type ThresholdType => typeof (Object);

		// Peers are held strongly (Java may call them any time), wrappers weakly.
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer) => Take (value, transfer, Peers.IsPeer (GetType ()));

		void Take (IntPtr value, JniHandleOwnership transfer, bool peer)
		{
			handle = transfer == JniHandleOwnership.TransferGlobalRef ? value : JNIEnv.NewGlobalRef (value);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (value);
			hash = Peers.Add (this, peer);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (handle == IntPtr.Zero)
				return;
			Peers.Remove (this, hash);
			JNIEnv.DeleteGlobalRef (handle);
			handle = IntPtr.Zero;
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class =>
			(T) Peers.GetObject (handle, transfer, typeof (T));

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class =>
			GetObject<T> (handle, transfer);

		// Calls a no-argument Java method returning an object (string or wrapper) or int.
		internal T Call<T> (string cls, string name, string sig) where T : class
		{
			IntPtr r = JNIEnv.CallObjectMethod (Handle, JNIEnv.Method (cls, name, sig));
			return typeof (T) == typeof (string) ? (T) (object) JNIEnv.GetString (r, JniHandleOwnership.TransferLocalRef) : GetObject<T> (r, JniHandleOwnership.TransferLocalRef);
		}

		internal int CallInt (string cls, string name) => JNIEnv.CallIntMethod (Handle, JNIEnv.Method (cls, name, "()I"));
	}

	// A Java exception that reached managed code: its Java toString() is the message.
	public class Throwable : Exception {
		public Throwable (string message) : base (message) {}
	}

	[Register ("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
	public interface IRunnable : IJavaObject {
		[Register ("run", "()V", "GetRunHandler:Java.Lang.IRunnableInvoker, Mono.Android")]
		void Run ();
	}

	internal class IRunnableInvoker : Object, IRunnable {
		public IRunnableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public void Run () => JNIEnv.CallVoidMethod (Handle, JNIEnv.Method ("java/lang/Runnable", "run", "()V"));

		static Delegate GetRunHandler () =>
			new Action<IntPtr, IntPtr> ((env, self) => GetObject<IRunnable> (self, JniHandleOwnership.DoNotTransfer).Run ());
	}
}

namespace Java.IO {
	[Register ("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object {
		protected File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public string AbsolutePath => Call<string> ("java/io/File", "getAbsolutePath", "()Ljava/lang/String;");
	}
}
