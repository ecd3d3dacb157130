/*
 * Wraps a Java object implementing com/elvavan/urlimageviewhelper/UrlImageViewCallback so managed
 * code can call its onLoaded as OnLoaded. It also routes Java calls of onLoaded into a managed
 * implementation through n_OnLoaded. It follows the same steps as the downloader wrapper: a
 * validated handle, a per-instance global reference to the object's class, and a method ID fetched
 * on first call.
 */
using System;
using Android.Runtime;

namespace Ralvaria
{
	[Register ("com/elvavan/urlimageviewhelper/UrlImageViewCallback", DoNotGenerateAcw=true)]
	internal class IUrlImageViewCallbackInvoker : global::Java.Lang.Object, IUrlImageViewCallback, IJavaObject, IDisposable
	{
		/// <summary>
		/// Interface class for Validate; a handle of any other class throws InvalidCastException
		/// before the wrapper is built.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/UrlImageViewCallback");
		IntPtr class_ref;

		public static IUrlImageViewCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUrlImageViewCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.elvavan.urlimageviewhelper.UrlImageViewCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the object's class to a global reference owned by this instance; Dispose
		/// deletes it once and zeroes the field.
		/// </summary>
		public IUrlImageViewCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IUrlImageViewCallbackInvoker); }
		}

		static Delegate cb_onLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z;
#pragma warning disable 169
		/// <summary>
		/// Creates the wrapped n_OnLoaded delegate on first request and keeps it in the static
		/// field for reuse.
		/// </summary>
		static Delegate GetOnLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_ZHandler ()
		{
			if (cb_onLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z == null)
				cb_onLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_OnLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z);
			return cb_onLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Java-to-managed path: the view, bitmap and URL are mapped without taking over the
		/// caller's references, a null bitmap arrives as null, and the boolean p3 needs no
		/// conversion.
		/// </summary>
		static void n_OnLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, bool p3)
		{
			global::Ralvaria.IUrlImageViewCallback __this = global::Java.Lang.Object.GetObject<global::Ralvaria.IUrlImageViewCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.ImageView p0 = global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnLoaded (p0, p1, p2, p3);
		}
#pragma warning restore 169

		IntPtr id_onLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z;
		public void OnLoaded (global::Android.Widget.ImageView p0, global::Android.Graphics.Bitmap p1, string p2, bool p3)
		{
			// The signature takes ImageView, Bitmap, String and boolean and returns nothing; only
			// the URL needs a new Java string, deleted after the call, while view and bitmap go by
			// their handles.
			if (id_onLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z == IntPtr.Zero)
				id_onLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "onLoaded", "(Landroid/widget/ImageView;Landroid/graphics/Bitmap;Ljava/lang/String;Z)V");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JNIEnv.CallVoidMethod (Handle, id_onLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_Z, new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}
}
