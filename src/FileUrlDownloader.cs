/*
 * Wraps a Java downloader class with the same three operations as ContentUrlDownloader
 * (allowCache, canDownloadUrl and download) and lets managed subclasses override them. Outward,
 * each C# method caches its JNI method ID on first use, turns string arguments into Java local
 * references, calls Java and then frees them. Inward, the handler named in each Register attribute
 * returns a cached delegate over an n_ method, which resolves the managed peer and runs the
 * virtual C# method. ThresholdType and ThresholdClass switch outward calls to nonvirtual ones
 * whenever the object is a managed subclass.
 */
using Android.Runtime;
using System;

namespace Ralvaria {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='FileUrlDownloader']"
	[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/FileUrlDownloader", DoNotGenerateAcw=true)]
	public class FileUrlDownloader : global::Java.Lang.Object, IUrlDownloader {
		/// <summary>
		/// This type's own class-reference cache, filled by FindClass through the ref argument on
		/// the first read of class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/FileUrlDownloader", ref java_class_handle);
			}
		}

		/// <summary>
		/// When GetType() is a managed subclass rather than FileUrlDownloader, the method wrappers
		/// call this Java class's implementation nonvirtually. This stops a subclass override that
		/// calls base from being routed back to itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (FileUrlDownloader); }
		}

		/// <summary>
		/// Lets the runtime wrap an existing Java object; transfer tells whether the wrapper takes
		/// ownership of javaReference.
		/// </summary>
		protected FileUrlDownloader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Constructor method ID, resolved on the first construction of exactly FileUrlDownloader.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='FileUrlDownloader']/constructor[@name='FileUrlDownloader' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FileUrlDownloader ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when Java constructed the object and is activating this
			// peer; creating another Java instance then would be wrong.
			if (Handle != IntPtr.Zero)
				return;

			// A managed subclass gets its Java instance from the Java class registered for that
			// subclass, so Java-side calls reach its overrides. The local reference is handed to
			// SetHandle before the constructor runs.
			if (GetType () != typeof (FileUrlDownloader)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			// For the exact type, allocate through the cached constructor ID, set the handle, then
			// run the Java constructor.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// The method ID serves outward calls and the delegate serves Java-to-managed calls. The
		/// static field keeps the delegate from being collected while Java can still invoke it.
		/// </summary>
		static IntPtr id_allowCache;
		static Delegate cb_allowCache;
#pragma warning disable 0169
		/// <summary>
		/// Resolved by name from the Register attribute on AllowCache. It creates the delegate over
		/// n_AllowCache once and then returns the same one.
		/// </summary>
		static Delegate GetAllowCacheHandler ()
		{
			if (cb_allowCache == null)
				cb_allowCache = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AllowCache);
			return cb_allowCache;
		}

		/// <summary>
		/// Finds the managed peer for the Java object without owning its reference, then runs the
		/// virtual AllowCache, which may be a managed override.
		/// </summary>
		static bool n_AllowCache (IntPtr jnienv, IntPtr native__this)
		{
			global::Ralvaria.FileUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.FileUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowCache ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='FileUrlDownloader']/method[@name='allowCache' and count(parameter)=0]"
		[global::Android.Runtime.Register ("allowCache", "()Z", "GetAllowCacheHandler")]
		public unsafe virtual bool AllowCache ()
		{
			// The ID is cached for the exact type only. The subclass branch resolves the method
			// against ThresholdClass on every call.
			if (id_allowCache == IntPtr.Zero)
				id_allowCache = JNIEnv.GetMethodID (class_ref, "allowCache", "()Z");
			// For example, for an instance whose type is exactly FileUrlDownloader this is a
			// normal virtual Java call. For a managed subclass the nonvirtual call runs this Java
			// class's own allowCache body.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_allowCache);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "allowCache", "()Z"));
		}

		/// <summary>
		/// Method ID and inward delegate for canDownloadUrl, each created once and then reused.
		/// </summary>
		static IntPtr id_canDownloadUrl_Ljava_lang_String_;
		static Delegate cb_canDownloadUrl_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCanDownloadUrl_Ljava_lang_String_Handler ()
		{
			if (cb_canDownloadUrl_Ljava_lang_String_ == null)
				cb_canDownloadUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_CanDownloadUrl_Ljava_lang_String_);
			return cb_canDownloadUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the Java string into a managed string; the reference stays owned by the Java
		/// caller.
		/// </summary>
		static bool n_CanDownloadUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Ralvaria.FileUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.FileUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.CanDownloadUrl (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='FileUrlDownloader']/method[@name='canDownloadUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("canDownloadUrl", "(Ljava/lang/String;)Z", "GetCanDownloadUrl_Ljava_lang_String_Handler")]
		public unsafe virtual bool CanDownloadUrl (string p0)
		{
			if (id_canDownloadUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_canDownloadUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "canDownloadUrl", "(Ljava/lang/String;)Z");
			// Local reference created for this call; it must be freed here.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_canDownloadUrl_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canDownloadUrl", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			// Deleted only after either branch's call has produced __ret, so the Java side never
			// sees a freed string.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// ID and delegate for the five-argument download method, cached the same way as the ones
		/// above.
		/// </summary>
		static IntPtr id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
		static Delegate cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
#pragma warning disable 0169
		static Delegate GetDownload_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_Handler ()
		{
			if (cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ == null)
				cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_);
			return cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
		}

		/// <summary>
		/// Wraps each incoming reference without taking ownership: objects become managed peers and
		/// strings become managed strings. Then it calls the virtual Download so a managed override
		/// handles the request.
		/// </summary>
		static void n_Download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
		{
			global::Ralvaria.FileUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.FileUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Ralvaria.IUrlDownloaderUrlDownloaderCallback p3 = global::Java.Lang.Object.GetObject<global::Ralvaria.IUrlDownloaderUrlDownloaderCallback> (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.IRunnable p4 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.Download (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='FileUrlDownloader']/method[@name='download' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.elvavan.urlimageviewhelper.UrlDownloader.UrlDownloaderCallback'] and parameter[5][@type='java.lang.Runnable']]"
		[global::Android.Runtime.Register ("download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V", "GetDownload_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_Handler")]
		public unsafe virtual void Download (global::Android.Content.Context p0, string p1, string p2, global::Ralvaria.IUrlDownloaderUrlDownloaderCallback p3, global::Java.Lang.IRunnable p4)
		{
			if (id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ == IntPtr.Zero)
				id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V");
			// New Java strings are needed only for p1 and p2; the other arguments already hold
			// Java handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V"), new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
			// Releases the two string references created above, after the Java call has finished
			// with them.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// Keeps p0, p3 and p4 reachable through the end of the JNI call, so their Java handles
			// stay valid while Java uses them.
			GC.KeepAlive (p0);
			GC.KeepAlive (p3);
			GC.KeepAlive (p4);
		}

	}
}
