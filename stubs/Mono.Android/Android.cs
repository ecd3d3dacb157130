// Stand-in for Mono.Android (Xamarin.Android's runtime and API binding): the bound Android and org.apache.http types the binding names, as plain wrappers, plus the host members tests use.
using System;
using Android.Runtime;

namespace Android.Content {
	/// <summary>
	/// Context is a concrete class in this stub; in Mono.Android, as in Android, Context is
	/// abstract.
	/// </summary>
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public class Context : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("android/content/Context", ref java_class_handle);
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected override IntPtr ThresholdClass => class_ref;
		protected override Type ThresholdType => typeof (Context);

		public Java.IO.File FilesDir => Call<Java.IO.File> ("android/content/Context", "getFilesDir", "()Ljava/io/File;");
	}
}

namespace Android.Content.Res {
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("android/content/res/Resources", ref java_class_handle);
		protected Resources (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected override IntPtr ThresholdClass => class_ref;
		protected override Type ThresholdType => typeof (Resources);
	}
}

namespace Android.App {
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Android.Content.Context {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref => JNIEnv.FindClass ("android/app/Application", ref java_class_handle);
		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected override IntPtr ThresholdClass => class_ref;
		protected override Type ThresholdType => typeof (Application);

		// The process's application context: android.app.ActivityThread.currentApplication().
		public static Android.Content.Context Context => GetObject<Android.Content.Context> (JNIEnv.CallStaticObjectMethod (JNIEnv.FindClass ("android/app/ActivityThread"),
			JNIEnv.Method ("android/app/ActivityThread", "currentApplication", "()Landroid/app/Application;", true)), JniHandleOwnership.TransferLocalRef);
	}
}

namespace Android.Widget {
	/// <summary>
	/// ImageView derives straight from Java.Lang.Object here, whereas in Mono.Android it derives
	/// from Android.Views.View, so this stub has no View members.
	/// </summary>
	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public class ImageView : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("android/widget/ImageView", ref java_class_handle);
		protected ImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected override IntPtr ThresholdClass => class_ref;
		protected override Type ThresholdType => typeof (ImageView);

		public ImageView (Android.Content.Context context)
			: base (JNIEnv.NewObject ("android/widget/ImageView", "(Landroid/content/Context;)V", new JValue (context)), JniHandleOwnership.TransferLocalRef) {}

		public Android.Graphics.Drawables.Drawable Drawable =>
			Call<Android.Graphics.Drawables.Drawable> ("android/widget/ImageView", "getDrawable", "()Landroid/graphics/drawable/Drawable;");
	}
}

namespace Android.Graphics {
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("android/graphics/Bitmap", ref java_class_handle);
		internal Bitmap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected override IntPtr ThresholdClass => class_ref;
		protected override Type ThresholdType => typeof (Bitmap);

		public int Width => CallInt ("android/graphics/Bitmap", "getWidth");
		public int Height => CallInt ("android/graphics/Bitmap", "getHeight");
	}
}

namespace Android.Graphics.Drawables {
	/// <summary>
	/// Drawable is concrete in this stub; in Mono.Android, as in Android, it is abstract.
	/// </summary>
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw = true)]
	public class Drawable : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("android/graphics/drawable/Drawable", ref java_class_handle);
		protected Drawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected override IntPtr ThresholdClass => class_ref;
		protected override Type ThresholdType => typeof (Drawable);
	}

	[Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
	public class BitmapDrawable : Drawable {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref => JNIEnv.FindClass ("android/graphics/drawable/BitmapDrawable", ref java_class_handle);
		/// <summary>
		/// This stub offers only the protected handle constructor; Mono.Android's BitmapDrawable
		/// also has public ones such as BitmapDrawable(Resources, Bitmap).
		/// </summary>
		protected BitmapDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected override IntPtr ThresholdClass => class_ref;
		protected override Type ThresholdType => typeof (BitmapDrawable);

		public Android.Graphics.Bitmap Bitmap => Call<Android.Graphics.Bitmap> ("android/graphics/drawable/BitmapDrawable", "getBitmap", "()Landroid/graphics/Bitmap;");
	}
}

namespace Org.Apache.Http {
	[Register ("org/apache/http/NameValuePair", "", "Org.Apache.Http.INameValuePairInvoker")]
	public interface INameValuePair : IJavaObject {
		string Name { [Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Org.Apache.Http.INameValuePairInvoker, Mono.Android")] get; }
		string Value { [Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler:Org.Apache.Http.INameValuePairInvoker, Mono.Android")] get; }
	}

	internal class INameValuePairInvoker : Java.Lang.Object, INameValuePair {
		/// <summary>
		/// Accepts any handle without checking that it implements NameValuePair, unlike the
		/// invokers Mono.Android generates, which throw InvalidCastException for a handle of
		/// another class.
		/// </summary>
		public INameValuePairInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public string Name => Call<string> ("org/apache/http/NameValuePair", "getName", "()Ljava/lang/String;");
		public string Value => Call<string> ("org/apache/http/NameValuePair", "getValue", "()Ljava/lang/String;");

		static Delegate GetGetNameHandler () => new Func<IntPtr, IntPtr, IntPtr> ((env, self) => JNIEnv.NewString (GetObject<INameValuePair> (self, JniHandleOwnership.DoNotTransfer).Name));
		static Delegate GetGetValueHandler () => new Func<IntPtr, IntPtr, IntPtr> ((env, self) => JNIEnv.NewString (GetObject<INameValuePair> (self, JniHandleOwnership.DoNotTransfer).Value));
	}
}

namespace Org.Apache.Http.Message {
	[Register ("org/apache/http/message/BasicNameValuePair", DoNotGenerateAcw = true)]
	public class BasicNameValuePair : Java.Lang.Object, INameValuePair {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref => JNIEnv.FindClass ("org/apache/http/message/BasicNameValuePair", ref java_class_handle);
		protected BasicNameValuePair (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		protected override IntPtr ThresholdClass => class_ref;
		protected override Type ThresholdType => typeof (BasicNameValuePair);

		public BasicNameValuePair (string name, string value) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			IntPtr n = JNIEnv.NewString (name), v = JNIEnv.NewString (value);
			SetHandle (JNIEnv.NewObject ("org/apache/http/message/BasicNameValuePair", "(Ljava/lang/String;Ljava/lang/String;)V", new JValue (n), new JValue (v)),
				JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (n);
			JNIEnv.DeleteLocalRef (v);
		}

		public string Name => Call<string> ("org/apache/http/NameValuePair", "getName", "()Ljava/lang/String;");
		public string Value => Call<string> ("org/apache/http/NameValuePair", "getValue", "()Ljava/lang/String;");
	}
}
