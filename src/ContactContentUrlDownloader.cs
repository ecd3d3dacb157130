/*
 * Wraps a Java image downloader class so managed code can create it and call its allowCache,
 * canDownloadUrl and download methods through JNI, and so C# subclasses can override those
 * methods. Each managed call resolves the Java class and method IDs once, caching them in static
 * fields, and then makes either a virtual or a non-virtual JNI call depending on whether the
 * object is a subclass. In the other direction, Java reaches managed code through the handler
 * methods named in each Register attribute. Each handler lazily builds a delegate to an n_ method,
 * which finds the managed peer, converts the arguments and calls the virtual member.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Ralvaria {
	/// <summary>
	/// DoNotGenerateAcw tells the build not to emit a Java peer class, because the named Java class
	/// already exists and is only being wrapped.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/elvavan/urlimageviewhelper/ContactContentUrlDownloader", DoNotGenerateAcw=true)]
	public class ContactContentUrlDownloader : global::Java.Lang.Object, global::Ralvaria.IUrlDownloader {
		/// <summary>
		/// Filled in by FindClass on the first read of class_ref and then reused by every instance,
		/// so the class lookup happens once.
		/// </summary>
		internal static IntPtr java_class_handle;

		static IntPtr id_ctor;

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; the instance adopts the
		/// given handle instead of creating a new Java object.
		/// </summary>
		protected ContactContentUrlDownloader (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public ContactContentUrlDownloader ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object is already in place, as when Java
			// constructed it and the runtime is building the managed peer, so a second Java object
			// must not be created.
			if (Handle != IntPtr.Zero)
				return;

			// For a C# subclass the Java object must be an instance of the subclass's own peer
			// class, or Java calls would never reach its overrides, so the instance is created
			// from the managed type.
			if (GetType () != typeof (ContactContentUrlDownloader)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				{ id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V"); }
			// StartCreateInstance returns a local reference that TransferLocalRef hands over to
			// this object; FinishCreateInstance then runs the Java no-argument constructor on it.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/ContactContentUrlDownloader", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together mark where the wrapped Java class ends, and
		/// the methods below compare against them to choose how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ContactContentUrlDownloader); }
		}

		static Delegate cb_allowCache;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AllowCache names this method, so the runtime calls it when
		/// binding Java's allowCache to managed code; the delegate is built once and reused.
		/// </summary>
		static Delegate GetAllowCacheHandler ()
		{
			if (cb_allowCache == null)
				{ cb_allowCache = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AllowCache); }
			return cb_allowCache;
		}

		/// <summary>
		/// Java calls this with its own this pointer; the managed peer is found without taking
		/// ownership, and the call goes through the virtual AllowCache so that a subclass override
		/// runs.
		/// </summary>
		static bool n_AllowCache (IntPtr jnienv, IntPtr native__this)
		{
			global::Ralvaria.ContactContentUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.ContactContentUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowCache ();
		}
#pragma warning restore 0169

		static IntPtr id_allowCache;
		[global::Android.Runtime.RegisterAttribute ("allowCache", "()Z", "GetAllowCacheHandler")]
		public virtual bool AllowCache ()
		{
			if (id_allowCache == IntPtr.Zero)
				{ id_allowCache = JNIEnv.GetMethodID (class_ref, "allowCache", "()Z"); }
			// An object of exactly this class gets an ordinary virtual JNI call. A subclass
			// instead gets a non-virtual call into the Java class's own method, so a C# override
			// that calls base does not loop back into itself through Java. The method ID in that
			// branch is looked up again on every call.
			if (GetType () == ThresholdType)
				{ return JNIEnv.CallBooleanMethod (Handle, id_allowCache);
			} else {
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass,
					JNIEnv.GetMethodID (ThresholdClass, "allowCache", "()Z"));			}
		}

		static Delegate cb_canDownloadUrl_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCanDownloadUrl_Ljava_lang_String_Handler ()
		{
			if (cb_canDownloadUrl_Ljava_lang_String_ == null)
				{ cb_canDownloadUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_CanDownloadUrl_Ljava_lang_String_); }
			return cb_canDownloadUrl_Ljava_lang_String_;
		}

		static bool n_CanDownloadUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Ralvaria.ContactContentUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.ContactContentUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string without freeing the caller's
			// reference, which belongs to Java.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.CanDownloadUrl (p0);
		}
#pragma warning restore 0169

		static IntPtr id_canDownloadUrl_Ljava_lang_String_;
		[global::Android.Runtime.RegisterAttribute ("canDownloadUrl", "(Ljava/lang/String;)Z", "GetCanDownloadUrl_Ljava_lang_String_Handler")]
		public virtual bool CanDownloadUrl (string p0)
		{
			if (id_canDownloadUrl_Ljava_lang_String_ == IntPtr.Zero)
				{ id_canDownloadUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "canDownloadUrl", "(Ljava/lang/String;)Z"); }
			// The Java copy of the argument is a local reference and is deleted once the call
			// returns, in both branches.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret;
			if (GetType () == ThresholdType)
				{ __ret = JNIEnv.CallBooleanMethod (Handle, id_canDownloadUrl_Ljava_lang_String_, new JValue (native_p0));
			} else {
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass,
					JNIEnv.GetMethodID (ThresholdClass, "canDownloadUrl", "(Ljava/lang/String;)Z"), new JValue (native_p0));			}
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
#pragma warning disable 0169
		static Delegate GetDownload_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_Handler ()
		{
			if (cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ == null)
				{ cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_); }
			return cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
		}

		/// <summary>
		/// Each of the five Java arguments is wrapped or copied without taking ownership, then
		/// passed in the same order to the virtual Download.
		/// </summary>
		static void n_Download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
		{
			global::Ralvaria.ContactContentUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.ContactContentUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Ralvaria.IUrlDownloaderUrlDownloaderCallback p3 = global::Java.Lang.Object.GetObject<global::Ralvaria.IUrlDownloaderUrlDownloaderCallback> (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.IRunnable p4 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.Download (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
		[global::Android.Runtime.RegisterAttribute ("download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V", "GetDownload_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_Handler")]
		public virtual void Download (global::Android.Content.Context p0, string p1, string p2, global::Ralvaria.IUrlDownloaderUrlDownloaderCallback p3, global::Java.Lang.IRunnable p4)
		{
			if (id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ == IntPtr.Zero)
				{ id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V"); }
			// Only the two strings need new Java objects; the context, callback and runnable are
			// passed through their existing handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			if (GetType () == ThresholdType)
				{ JNIEnv.CallVoidMethod (Handle, id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
			} else {
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass,
					JNIEnv.GetMethodID (ThresholdClass, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V"), new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));			}
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// These calls keep the managed wrappers reachable until the Java call has returned, so
			// their Java handles cannot be released while Java is still using them.
			GC.KeepAlive (p0);
			GC.KeepAlive (p3);
			GC.KeepAlive (p4);
		}

	}
}
