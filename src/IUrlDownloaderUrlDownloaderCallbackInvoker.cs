/*
 * Lets C# hold and call a Java object that implements UrlDownloader$UrlDownloaderCallback. The
 * constructor first checks that the handle is an instance of that Java type, then stores a global
 * reference to the object's concrete class; that reference backs ThresholdClass and method ID
 * lookup and is released in Dispose. OnDownloadComplete converts a .NET Stream and string into
 * Java references, calls onDownloadComplete, and frees both references afterward. The static n_
 * method does the reverse when Java calls a managed implementation.
 */
using System;
using System.IO;
using System.Text;
using Android.Runtime;
using Java.Lang;

namespace Ralvaria
{
	[Register ("com/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback", DoNotGenerateAcw=true)]
	internal class IUrlDownloaderUrlDownloaderCallbackInvoker : global::Java.Lang.Object, IUrlDownloaderUrlDownloaderCallback, IJavaObject, IDisposable
	{
		/// <summary>
		/// Looked up once when the type is initialized, and used only for the instance check in
		/// Validate.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback");
		/// <summary>
		/// Global reference to this object's concrete Java class. It is global so it stays valid
		/// across calls, unlike the local reference GetObjectClass returns.
		/// </summary>
		IntPtr class_ref;

		public static IUrlDownloaderUrlDownloaderCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IUrlDownloaderUrlDownloaderCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle. A handle of any other Java type
		/// throws InvalidCastException naming both classes, so no wrapper is created around it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.elvavan.urlimageviewhelper.UrlDownloader.UrlDownloaderCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference at most once. Zeroing the field makes a second
			// Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IUrlDownloaderUrlDownloaderCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Handle is already set by the base constructor here. The local class reference is
			// promoted to a global one, then the local is deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IUrlDownloaderUrlDownloaderCallbackInvoker); }
		}

		static Delegate cb_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_;
#pragma warning disable 169
		static Delegate GetOnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_Handler ()
		{
			if (cb_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ == null)
				cb_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_);
			return cb_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_;
		}

		/// <summary>
		/// The InputStream handle is wrapped as a .NET Stream through InputStreamInvoker before the
		/// managed OnDownloadComplete receives it.
		/// </summary>
		static void n_OnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Ralvaria.IUrlDownloaderUrlDownloaderCallback __this = global::Java.Lang.Object.GetObject<global::Ralvaria.IUrlDownloaderUrlDownloaderCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Ralvaria.IUrlDownloader p0 = global::Java.Lang.Object.GetObject<global::Ralvaria.IUrlDownloader> (native_p0, JniHandleOwnership.DoNotTransfer);
			System.IO.Stream p1 = InputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnDownloadComplete (p0, p1, p2);
		}
#pragma warning restore 169

		/// <summary>
		/// Per instance rather than static, because the ID is looked up against this object's own
		/// class_ref.
		/// </summary>
		IntPtr id_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_;
		public void OnDownloadComplete (global::Ralvaria.IUrlDownloader p0, System.IO.Stream p1, string p2)
		{
			if (id_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ == IntPtr.Zero)
				id_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onDownloadComplete", "(Lcom/elvavan/urlimageviewhelper/UrlDownloader;Ljava/io/InputStream;Ljava/lang/String;)V");
			// InputStreamAdapter gives Java an InputStream view of p1, while p0 is passed by its
			// own handle. Both new local references are deleted after the call.
			IntPtr native_p1 = InputStreamAdapter.ToLocalJniHandle (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JNIEnv.CallVoidMethod (Handle, id_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
		}
	}
}
