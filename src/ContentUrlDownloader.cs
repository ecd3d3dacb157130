/*
 * Exposes a Java downloader class to managed code and lets managed subclasses stand in for it.
 * Outward, each public method looks up and caches a JNI method ID, turns managed strings into Java
 * local references, calls into Java and frees those references. Inward, each Register attribute
 * names a Get…Handler that returns a cached delegate over an n_ method. Java calls arrive through
 * that delegate, are mapped back to the managed peer and are dispatched to the virtual C# method,
 * so a managed override runs. ThresholdType and ThresholdClass decide whether outward calls are
 * virtual or pinned to this Java class.
 */
using Android.Runtime;
using System;

namespace Ralvaria {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='ContentUrlDownloader']"
	[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/ContentUrlDownloader", DoNotGenerateAcw=true)]
	public class ContentUrlDownloader : global::Java.Lang.Object, IUrlDownloader {
		/// <summary>
		/// FindClass fills this cache on first use through the ref argument, and later reads of
		/// class_ref reuse it. Both members hide the base class's members of the same name, so this
		/// type keeps its own class reference.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/ContentUrlDownloader", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this lets the method wrappers detect a managed subclass.
		/// When GetType() differs from ContentUrlDownloader, calls go nonvirtually to this Java
		/// class's own implementation. That way a subclass override that calls base doesn't loop
		/// back into itself through Java's virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ContentUrlDownloader); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists; transfer says whether
		/// the wrapper takes over the given reference.
		/// </summary>
		protected ContentUrlDownloader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Method ID of the Java no-argument constructor. It is looked up only on the first
		/// construction of this exact type.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='ContentUrlDownloader']/constructor[@name='ContentUrlDownloader' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ContentUrlDownloader ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created the object first and is now
			// activating this managed peer, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java instance must come from that subclass's own Java
			// class, found by managed type, so that Java calls reach its overrides. SetHandle
			// takes over the returned local reference before FinishCreateInstance runs the
			// constructor.
			if (GetType () != typeof (ContentUrlDownloader)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
			// For the exact type, a plain instance of this Java class is created with the cached
			// constructor ID: allocate first, set the handle, then run the constructor.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// The cached JNI method ID serves the outward call and the delegate serves the inward
		/// path. The delegate is held in a static so it stays alive while Java may call through it.
		/// </summary>
		static IntPtr id_allowCache;
		static Delegate cb_allowCache;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AllowCache names this method. It returns one delegate over
		/// n_AllowCache, created on the first request and reused afterwards.
		/// </summary>
		static Delegate GetAllowCacheHandler ()
		{
			if (cb_allowCache == null)
				cb_allowCache = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AllowCache);
			return cb_allowCache;
		}

		/// <summary>
		/// Entry point for Java calls. It maps the Java this-reference to its managed peer without
		/// taking over the caller's reference, then calls the virtual method so a managed override
		/// answers.
		/// </summary>
		static bool n_AllowCache (IntPtr jnienv, IntPtr native__this)
		{
			global::Ralvaria.ContentUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.ContentUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowCache ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='ContentUrlDownloader']/method[@name='allowCache' and count(parameter)=0]"
		[global::Android.Runtime.Register ("allowCache", "()Z", "GetAllowCacheHandler")]
		public unsafe virtual bool AllowCache ()
		{
			// The ID is resolved against this class only once, but the subclass branch below looks
			// its ID up again on every call.
			if (id_allowCache == IntPtr.Zero)
				id_allowCache = JNIEnv.GetMethodID (class_ref, "allowCache", "()Z");
			// For example, a plain ContentUrlDownloader calls Java allowCache virtually. A managed
			// subclass calls it nonvirtually on this Java class, so Java's own body runs.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod  (Handle, id_allowCache);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "allowCache", "()Z"));
		}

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
		/// Converts the Java string argument into a managed string before dispatch; the Java caller
		/// keeps ownership of that reference.
		/// </summary>
		static bool n_CanDownloadUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Ralvaria.ContentUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.ContentUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.CanDownloadUrl (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='ContentUrlDownloader']/method[@name='canDownloadUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("canDownloadUrl", "(Ljava/lang/String;)Z", "GetCanDownloadUrl_Ljava_lang_String_Handler")]
		public unsafe virtual bool CanDownloadUrl (string p0)
		{
			if (id_canDownloadUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_canDownloadUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "canDownloadUrl", "(Ljava/lang/String;)Z");
			// The Java string created here is a local reference owned by this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			bool __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod (Handle, id_canDownloadUrl_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canDownloadUrl", "(Ljava/lang/String;)Z"), new JValue (native_p0));
			// Freed after the call in either branch, so repeated calls on a long-lived thread
			// don't pile up local references. The result has already been read by this point.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		/// <summary>
		/// ID and delegate for download, whose five arguments are a Context, two strings, a
		/// callback and a Runnable.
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
		/// Every argument is wrapped with DoNotTransfer because the references belong to the
		/// calling Java frame. Object arguments become managed peers and strings become managed
		/// copies before the virtual Download runs.
		/// </summary>
		static void n_Download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
		{
			global::Ralvaria.ContentUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.ContentUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Ralvaria.IUrlDownloaderUrlDownloaderCallback p3 = global::Java.Lang.Object.GetObject<global::Ralvaria.IUrlDownloaderUrlDownloaderCallback> (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.IRunnable p4 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p4, JniHandleOwnership.DoNotTransfer);
			__this.Download (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='ContentUrlDownloader']/method[@name='download' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.elvavan.urlimageviewhelper.UrlDownloader.UrlDownloaderCallback'] and parameter[5][@type='java.lang.Runnable']]"
		[global::Android.Runtime.Register ("download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V", "GetDownload_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_Handler")]
		public unsafe virtual void Download (global::Android.Content.Context p0, string p1, string p2, global::Ralvaria.IUrlDownloaderUrlDownloaderCallback p3, global::Java.Lang.IRunnable p4)
		{
			if (id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ == IntPtr.Zero)
				id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V");
			// Only the two strings need new Java references. p0, p3 and p4 already carry Java
			// handles, which JValue passes through.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V"), new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
			// Frees just the string references this method created, not the caller's objects.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// Keeps the managed wrappers of p0, p3 and p4 reachable until the Java call has
			// returned, so their Java handles aren't released while Java still uses them.
			GC.KeepAlive (p0);
			GC.KeepAlive (p3);
			GC.KeepAlive (p4);
		}

	}
}
