// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): java.io streams as .NET Streams and back, and JavaList<T>, an IList<T> over a java.util.List.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Android.Runtime {
	// A .NET Stream reading a Java InputStream; disposing it closes the Java stream.
	public class InputStreamInvoker : Stream {
		Java.Lang.Object stream;

		InputStreamInvoker (Java.Lang.Object stream) { this.stream = stream; }

		public static Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) =>
			handle == IntPtr.Zero ? null : new InputStreamInvoker (new Java.Lang.Object (handle, transfer));

		public override int Read (byte [] buffer, int offset, int count)
		{
			if (count == 0)
				return 0;
			IntPtr array = JNIEnv.NewByteArray (count);
			try {
				int n = JNIEnv.CallIntMethod (stream.Handle, JNIEnv.Method ("java/io/InputStream", "read", "([BII)I"), new JValue (array), new JValue (0), new JValue (count));
				if (n <= 0)
					return 0;
				JNIEnv.CopyArray (array, 0, buffer, offset, n, false);
				return n;
			} finally {
				JNIEnv.DeleteLocalRef (array);
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && stream != null) {
				JNIEnv.CallVoidMethod (stream.Handle, JNIEnv.Method ("java/io/InputStream", "close", "()V"));
				stream.Dispose ();
				stream = null;
			}
			base.Dispose (disposing);
		}

		public override bool CanRead => true;
		/// <summary>
		/// In this stub, seeking, Length and Position always throw. Mono.Android's
		/// InputStreamInvoker can seek when the Java stream is a FileInputStream, through that
		/// stream's FileChannel.
		/// </summary>
		public override bool CanSeek => false;
		public override bool CanWrite => false;
		public override long Length => throw new NotSupportedException ();
		public override long Position { get => throw new NotSupportedException (); set => throw new NotSupportedException (); }
		public override void Flush () {}
		public override long Seek (long offset, SeekOrigin origin) => throw new NotSupportedException ();
		public override void SetLength (long value) => throw new NotSupportedException ();
		public override void Write (byte [] buffer, int offset, int count) => throw new NotSupportedException ();
	}

	// A Java InputStream (mono.android.InputStreamAdapter) reading from a .NET Stream; Java's close()
	// releases the peer and leaves the .NET stream open for its owner.
	[Register ("mono/android/InputStreamAdapter")]
	public class InputStreamAdapter : Java.Lang.Object {
		readonly Stream stream;

		InputStreamAdapter (Stream stream) { this.stream = stream; }

		public static IntPtr ToLocalJniHandle (Stream stream) => stream == null ? IntPtr.Zero : JNIEnv.ToLocalJniHandle (new InputStreamAdapter (stream));

		[Register ("read", "([BII)I", "GetReadHandler")]
		int Read (IntPtr array, int offset, int length)
		{
			var buffer = new byte [length];
			int n = stream.Read (buffer, 0, length);
			if (n <= 0)
				return -1;
			JNIEnv.CopyArray (array, offset, buffer, 0, n, true);
			return n;
		}

		[Register ("close", "()V", "GetCloseHandler")]
		void Close () => Dispose ();

		static Delegate GetReadHandler () =>
			new Func<IntPtr, IntPtr, IntPtr, int, int, int> ((env, self, a, off, len) => GetObject<InputStreamAdapter> (self, JniHandleOwnership.DoNotTransfer).Read (a, off, len));
		static Delegate GetCloseHandler () =>
			new Action<IntPtr, IntPtr> ((env, self) => GetObject<InputStreamAdapter> (self, JniHandleOwnership.DoNotTransfer).Close ());
	}

	// A Java OutputStream (mono.android.OutputStreamAdapter) writing into a .NET Stream; Java's close()
	// flushes and releases the peer, leaving the .NET stream open.
	[Register ("mono/android/OutputStreamAdapter")]
	public class OutputStreamAdapter : Java.Lang.Object {
		readonly Stream stream;

		OutputStreamAdapter (Stream stream) { this.stream = stream; }

		public static IntPtr ToLocalJniHandle (Stream stream) => stream == null ? IntPtr.Zero : JNIEnv.ToLocalJniHandle (new OutputStreamAdapter (stream));

		[Register ("write", "([BII)V", "GetWriteHandler")]
		void Write (IntPtr array, int offset, int length)
		{
			var buffer = new byte [length];
			JNIEnv.CopyArray (array, offset, buffer, 0, length, false);
			stream.Write (buffer, 0, length);
		}

		[Register ("flush", "()V", "GetFlushHandler")]
		void Flush () => stream.Flush ();

		[Register ("close", "()V", "GetCloseHandler")]
		void Close ()
		{
			stream.Flush ();
			Dispose ();
		}

		static Delegate GetWriteHandler () =>
			new Action<IntPtr, IntPtr, IntPtr, int, int> ((env, self, a, off, len) => GetObject<OutputStreamAdapter> (self, JniHandleOwnership.DoNotTransfer).Write (a, off, len));
		static Delegate GetFlushHandler () =>
			new Action<IntPtr, IntPtr> ((env, self) => GetObject<OutputStreamAdapter> (self, JniHandleOwnership.DoNotTransfer).Flush ());
		static Delegate GetCloseHandler () =>
			new Action<IntPtr, IntPtr> ((env, self) => GetObject<OutputStreamAdapter> (self, JniHandleOwnership.DoNotTransfer).Close ());
	}

	// IList<T> over a java.util.List: reads and changes go to the Java list. T: string or a bound type.
	public class JavaList<T> : Java.Lang.Object, IList<T> {
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) =>
			handle == IntPtr.Zero ? null : new JavaList<T> (handle, transfer);

		// A new java.util.ArrayList holding the items.
		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			using var list = new JavaList<T> (JNIEnv.NewObject ("java/util/ArrayList", "()V"), JniHandleOwnership.TransferLocalRef);
			foreach (var item in items)
				list.Add (item);
			return JNIEnv.ToLocalJniHandle (list);
		}

		static IntPtr M (string name, string sig) => JNIEnv.Method ("java/util/List", name, sig);

		static T FromJava (IntPtr value) => typeof (T) == typeof (string)
			? (T) (object) JNIEnv.GetString (value, JniHandleOwnership.TransferLocalRef)
			: (T) Peers.GetObject (value, JniHandleOwnership.TransferLocalRef, typeof (T));

		// Calls f with a local reference to item, deleted afterwards.
		static R With<R> (T item, Func<IntPtr, R> f)
		{
			IntPtr value = item is string s ? JNIEnv.NewString (s) : JNIEnv.ToLocalJniHandle ((IJavaObject) item);
			try { return f (value); } finally { JNIEnv.DeleteLocalRef (value); }
		}

		public T this [int index] {
			get => FromJava (JNIEnv.CallObjectMethod (Handle, M ("get", "(I)Ljava/lang/Object;"), new JValue (index)));
			set => With (value, v => { JNIEnv.DeleteLocalRef (JNIEnv.CallObjectMethod (Handle, M ("set", "(ILjava/lang/Object;)Ljava/lang/Object;"), new JValue (index), new JValue (v))); return 0; });
		}

		public int Count => JNIEnv.CallIntMethod (Handle, M ("size", "()I"));
		public bool IsReadOnly => false;
		public void Add (T item) => With (item, v => JNIEnv.CallBooleanMethod (Handle, M ("add", "(Ljava/lang/Object;)Z"), new JValue (v)));
		public void Insert (int index, T item) => With (item, v => { JNIEnv.CallVoidMethod (Handle, M ("add", "(ILjava/lang/Object;)V"), new JValue (index), new JValue (v)); return 0; });
		public int IndexOf (T item) => With (item, v => JNIEnv.CallIntMethod (Handle, M ("indexOf", "(Ljava/lang/Object;)I"), new JValue (v)));
		public bool Contains (T item) => IndexOf (item) >= 0;
		public bool Remove (T item) => With (item, v => JNIEnv.CallBooleanMethod (Handle, M ("remove", "(Ljava/lang/Object;)Z"), new JValue (v)));
		public void RemoveAt (int index) => JNIEnv.DeleteLocalRef (JNIEnv.CallObjectMethod (Handle, M ("remove", "(I)Ljava/lang/Object;"), new JValue (index)));
		public void Clear () => JNIEnv.CallVoidMethod (Handle, M ("clear", "()V"));

		public void CopyTo (T [] array, int arrayIndex)
		{
			for (int i = 0, n = Count; i < n; i++)
				array [arrayIndex + i] = this [i];
		}

		public IEnumerator<T> GetEnumerator ()
		{
			for (int i = 0; i < Count; i++)
				yield return this [i];
		}

		IEnumerator IEnumerable.GetEnumerator () => GetEnumerator ();
	}
}
