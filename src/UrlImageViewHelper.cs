/*
 * Exposes a Java image-loading helper's static API to .NET. Each public method and property
 * converts its arguments to JNI values, calls the Java static method of the same name and converts
 * any result back. Each wrapper resolves its Java method ID on first use and caches it in its own
 * static field, because an ID belongs to one exact signature and the overloads differ only by
 * signature. String arguments become Java local references that are deleted right after the call.
 * GC.KeepAlive holds wrapper arguments until Java has returned. The constants are durations in
 * milliseconds, each a whole number of days.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;

namespace Ralvaria
{
	[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/UrlImageViewHelper", DoNotGenerateAcw=true)]
	public sealed partial class UrlImageViewHelper : global::Java.Lang.Object {

		/// <summary>
		/// Five days: 5 × 86,400,000 = 432,000,000 ms; Register maps the constant to the Java field
		/// of the same meaning.
		/// </summary>
		[Register ("CACHE_DURATION_FIVE_DAYS")]
		public const int CacheDurationFiveDays = 432000000;

		[Register ("CACHE_DURATION_FOUR_DAYS")]
		public const int CacheDurationFourDays = 345600000;

		/// <summary>
		/// The largest cache lifetime an int can hold, about 24.8 days in milliseconds.
		/// </summary>
		[Register ("CACHE_DURATION_INFINITE")]
		public const int CacheDurationInfinite = int.MaxValue;

		/// <summary>
		/// One day is 24 h × 60 min × 60 s × 1000 ms = 86,400,000 ms; every other finite duration
		/// here is a whole multiple of it.
		/// </summary>
		[Register ("CACHE_DURATION_ONE_DAY")]
		public const int CacheDurationOneDay = 86400000;

		/// <summary>
		/// 7 × 86,400,000 = 604,800,000, the largest finite duration and still well below
		/// int.MaxValue (2,147,483,647), so each constant fits in an int and widens without loss
		/// when passed to a long parameter.
		/// </summary>
		[Register ("CACHE_DURATION_ONE_WEEK")]
		public const int CacheDurationOneWeek = 604800000;

		[Register ("CACHE_DURATION_SIX_DAYS")]
		public const int CacheDurationSixDays = 518400000;

		[Register ("CACHE_DURATION_THREE_DAYS")]
		public const int CacheDurationThreeDays = 259200000;

		[Register ("CACHE_DURATION_TWO_DAYS")]
		public const int CacheDurationTwoDays = 172800000;

		/// <summary>
		/// Wraps an existing Java instance instead of creating one.
		/// </summary>
		internal UrlImageViewHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
	
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/constructor[@name='UrlImageViewHelper' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public UrlImageViewHelper ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle is already attached, so an existing Java object is not
			// created again.
			if (Handle != IntPtr.Zero)
				return;
		
			if (GetType () != typeof (UrlImageViewHelper)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}
		
			// Resolves the no-argument constructor once, then creates the object in two steps with
			// SetHandle in between, so the wrapper is bound before the Java constructor body runs.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
		
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Finds the Java class on first read and caches it in java_class_handle through the ref
		/// argument; every static wrapper below resolves its method IDs against it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/UrlImageViewHelper", ref java_class_handle);
			}
		}
		
		/// <summary>
		/// These overrides tell the binding runtime which Java class and managed type this wrapper
		/// stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (UrlImageViewHelper); }
		}

		static IntPtr id_getDownloaders;
		/// <summary>
		/// Each read calls getDownloaders again and wraps the returned ArrayList in a JavaList that
		/// takes over the local reference; nothing is cached on the managed side.
		/// </summary>
		public static IList<IUrlDownloader> Downloaders {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='getDownloaders' and count(parameter)=0]"
			[Register ("getDownloaders", "()Ljava/util/ArrayList;", "GetGetDownloadersHandler")]
			get {
				if (id_getDownloaders == IntPtr.Zero)
					id_getDownloaders = JNIEnv.GetStaticMethodID (class_ref, "getDownloaders", "()Ljava/util/ArrayList;");
				return JavaList<IUrlDownloader>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getDownloaders), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getPendingDownloads;
		/// <summary>
		/// Not cached: every access makes a fresh call to the Java getPendingDownloads method and
		/// returns its int.
		/// </summary>
		public static int PendingDownloads {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='getPendingDownloads' and count(parameter)=0]"
			[Register ("getPendingDownloads", "()I", "GetGetPendingDownloadsHandler")]
			get {
				if (id_getPendingDownloads == IntPtr.Zero)
					id_getPendingDownloads = JNIEnv.GetStaticMethodID (class_ref, "getPendingDownloads", "()I");
				return JNIEnv.CallStaticIntMethod  (class_ref, id_getPendingDownloads);
			}
		}
		
		static IntPtr id_getRequestPropertiesCallback;
		static IntPtr id_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_;
		/// <summary>
		/// The getter wraps the object Java returns and takes over its local reference; a Java
		/// implementation with no managed peer is wrapped through
		/// IRequestPropertiesCallbackInvoker, which the interface's Register attribute names.
		/// </summary>
		public static IRequestPropertiesCallback RequestPropertiesCallback {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='getRequestPropertiesCallback' and count(parameter)=0]"
			[Register ("getRequestPropertiesCallback", "()Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;", "GetGetRequestPropertiesCallbackHandler")]
			get {
				if (id_getRequestPropertiesCallback == IntPtr.Zero)
					id_getRequestPropertiesCallback = JNIEnv.GetStaticMethodID (class_ref, "getRequestPropertiesCallback", "()Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;");
				return global::Java.Lang.Object.GetObject<Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getRequestPropertiesCallback), JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setRequestPropertiesCallback' and count(parameter)=1 and parameter[1][@type='com.elvavan.urlimageviewhelper.UrlImageViewHelper.RequestPropertiesCallback']]"
			[Register ("setRequestPropertiesCallback", "(Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;)V", "GetSetRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_Handler")]
			set {
				if (id_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_ == IntPtr.Zero)
					id_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_ = JNIEnv.GetStaticMethodID (class_ref, "setRequestPropertiesCallback", "(Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;)V");
				// The getter and setter cache separate method IDs because their signatures differ;
				// KeepAlive holds value until Java has received it.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_, new JValue (value));
				GC.KeepAlive (value);
			}
		}

		static IntPtr id_getUseBitmapScaling;
		static IntPtr id_setUseBitmapScaling_Z;
		/// <summary>
		/// Reads and writes a Java-side boolean through its getter and setter; the value is never
		/// mirrored in a managed field, so each access crosses into Java.
		/// </summary>
		public static bool UseBitmapScaling {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='getUseBitmapScaling' and count(parameter)=0]"
			[Register ("getUseBitmapScaling", "()Z", "GetGetUseBitmapScalingHandler")]
			get {
				if (id_getUseBitmapScaling == IntPtr.Zero)
					id_getUseBitmapScaling = JNIEnv.GetStaticMethodID (class_ref, "getUseBitmapScaling", "()Z");
				return JNIEnv.CallStaticBooleanMethod  (class_ref, id_getUseBitmapScaling);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUseBitmapScaling' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setUseBitmapScaling", "(Z)V", "GetSetUseBitmapScaling_ZHandler")]
			set {
				if (id_setUseBitmapScaling_Z == IntPtr.Zero)
					id_setUseBitmapScaling_Z = JNIEnv.GetStaticMethodID (class_ref, "setUseBitmapScaling", "(Z)V");
				JNIEnv.CallStaticVoidMethod  (class_ref, id_setUseBitmapScaling_Z, new JValue (value));
			}
		}

		/// <summary>
		/// The two Cleanup overloads map to different Java signatures, (Context) and (Context,
		/// long), so each needs its own cached method ID; an ID resolved for one signature cannot
		/// call the other.
		/// </summary>
		static IntPtr id_cleanup_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='cleanup' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("cleanup", "(Landroid/content/Context;)V", "")]
		public static   void Cleanup (global::Android.Content.Context p0)
		{
			if (id_cleanup_Landroid_content_Context_ == IntPtr.Zero)
				id_cleanup_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "cleanup", "(Landroid/content/Context;)V");
			JNIEnv.CallStaticVoidMethod  (class_ref, id_cleanup_Landroid_content_Context_, new JValue (p0));
			GC.KeepAlive (p0);
		}
		
		static IntPtr id_cleanup_Landroid_content_Context_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='cleanup' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='long']]"
		[Register ("cleanup", "(Landroid/content/Context;J)V", "")]
		public static   void Cleanup (global::Android.Content.Context p0, long p1)
		{
			if (id_cleanup_Landroid_content_Context_J == IntPtr.Zero)
				id_cleanup_Landroid_content_Context_J = JNIEnv.GetStaticMethodID (class_ref, "cleanup", "(Landroid/content/Context;J)V");
			// The long goes through as a JNI long (J); an int such as CacheDurationOneDay widens
			// to 86,400,000L on the way in.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_cleanup_Landroid_content_Context_J, new JValue (p0), new JValue (p1));
			GC.KeepAlive (p0);
		}
		
		/// <summary>
		/// Each .NET stream is wrapped in a Java stream adapter, so the Java copyStream reads from
		/// p0 and writes to p1; the int result is returned just as Java produced it.
		/// </summary>
		static IntPtr id_copyStream_Ljava_io_InputStream_Ljava_io_OutputStream_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='copyStream' and count(parameter)=2 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='java.io.OutputStream']]"
		[Register ("copyStream", "(Ljava/io/InputStream;Ljava/io/OutputStream;)I", "")]
		public static   int CopyStream (global::System.IO.Stream p0, global::System.IO.Stream p1)
		{
			if (id_copyStream_Ljava_io_InputStream_Ljava_io_OutputStream_ == IntPtr.Zero)
				id_copyStream_Ljava_io_InputStream_Ljava_io_OutputStream_ = JNIEnv.GetStaticMethodID (class_ref, "copyStream", "(Ljava/io/InputStream;Ljava/io/OutputStream;)I");
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p1);
			int __ret = JNIEnv.CallStaticIntMethod  (class_ref, id_copyStream_Ljava_io_InputStream_Ljava_io_OutputStream_, new JValue (native_p0), new JValue (native_p1));
			// The adapter handles are local references and are freed once the copy returns.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			// The adapters forward to p0 and p1, so both streams are kept reachable until the copy
			// has finished.
			GC.KeepAlive (p0);
			GC.KeepAlive (p1);
			return __ret;
		}

		static IntPtr id_getCachedBitmap_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='getCachedBitmap' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getCachedBitmap", "(Ljava/lang/String;)Landroid/graphics/Bitmap;", "")]
		public static   global::Android.Graphics.Bitmap GetCachedBitmap (string p0)
		{
			if (id_getCachedBitmap_Ljava_lang_String_ == IntPtr.Zero)
				id_getCachedBitmap_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getCachedBitmap", "(Ljava/lang/String;)Landroid/graphics/Bitmap;");
			// The string is passed as a Java local reference; the returned Bitmap wrapper takes
			// over the result's local reference, and only the argument string is deleted
			// afterwards.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Android.Graphics.Bitmap __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getCachedBitmap_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_getFilenameForUrl_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='getFilenameForUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFilenameForUrl", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static   string GetFilenameForUrl (string p0)
		{
			if (id_getFilenameForUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_getFilenameForUrl_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getFilenameForUrl", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// GetString with TransferLocalRef copies the Java result into a .NET string and
			// releases the returned reference, so only the argument string is left to delete.
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getFilenameForUrl_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		
		/// <summary>
		/// The four LoadUrlDrawable overloads differ only in an optional long and an optional
		/// callback; C# picks the overload by argument types, and each one calls the Java method
		/// with the matching signature.
		/// </summary>
		static IntPtr id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='loadUrlDrawable' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
		[Register ("loadUrlDrawable", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static   void LoadUrlDrawable (global::Android.Content.Context p0, string p1)
		{
			if (id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
				id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "loadUrlDrawable", "(Landroid/content/Context;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			// Deleting the local reference right after the call keeps repeated calls from filling
			// the thread's JNI local reference table.
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
		}
		
		static IntPtr id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='loadUrlDrawable' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.elvavan.urlimageviewhelper.UrlImageViewCallback']]"
		[Register ("loadUrlDrawable", "(Landroid/content/Context;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V", "")]
		public static   unsafe void LoadUrlDrawable (global::Android.Content.Context p0, string p1, global::Ralvaria.IUrlImageViewCallback p2)
		{
			if (id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ == IntPtr.Zero)
				id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ = JNIEnv.GetStaticMethodID (class_ref, "loadUrlDrawable", "(Landroid/content/Context;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The callback is passed as a Java object; KeepAlive keeps it and the Context
			// reachable until the Java method returns.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_, new JValue (p0), new JValue (native_p1), new JValue (p2));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p2);
		}
		
		static IntPtr id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='loadUrlDrawable' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long']]"
		[Register ("loadUrlDrawable", "(Landroid/content/Context;Ljava/lang/String;J)V", "")]
		public static   void LoadUrlDrawable (global::Android.Content.Context p0, string p1, long p2)
		{
			if (id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_J == IntPtr.Zero)
				id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_J = JNIEnv.GetStaticMethodID (class_ref, "loadUrlDrawable", "(Landroid/content/Context;Ljava/lang/String;J)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// LoadUrlDrawable(ctx, url, UrlImageViewHelper.CacheDurationTwoDays) binds here: the
			// int 172,800,000 widens to long and is sent as J.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_J, new JValue (p0), new JValue (native_p1), new JValue (p2));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
		}
		
		static IntPtr id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_JLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='loadUrlDrawable' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long'] and parameter[4][@type='com.elvavan.urlimageviewhelper.UrlImageViewCallback']]"
		[Register ("loadUrlDrawable", "(Landroid/content/Context;Ljava/lang/String;JLcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V", "")]
		public static   unsafe void LoadUrlDrawable (global::Android.Content.Context p0, string p1, long p2, global::Ralvaria.IUrlImageViewCallback p3)
		{
			if (id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_JLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ == IntPtr.Zero)
				id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_JLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ = JNIEnv.GetStaticMethodID (class_ref, "loadUrlDrawable", "(Landroid/content/Context;Ljava/lang/String;JLcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// With both the long and the callback present, the callback is the fourth JValue and
			// is kept alive along with the Context.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_loadUrlDrawable_Landroid_content_Context_Ljava_lang_String_JLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p3);
		}
		
		static IntPtr id_remove_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("remove", "(Ljava/lang/String;)Landroid/graphics/Bitmap;", "")]
		public static   global::Android.Graphics.Bitmap Remove (string p0)
		{
			if (id_remove_Ljava_lang_String_ == IntPtr.Zero)
				id_remove_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "remove", "(Ljava/lang/String;)Landroid/graphics/Bitmap;");
			// Same pattern as GetCachedBitmap: the returned Bitmap wrapper owns the result
			// reference, and the argument string is freed.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Android.Graphics.Bitmap __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallStaticObjectMethod  (class_ref, id_remove_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=2 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;)V", "")]
		public static   void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_ == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The ImageView is passed directly as a Java object; only the string needs a temporary
			// local reference.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_, new JValue (p0), new JValue (native_p1));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=3 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.graphics.drawable.Drawable']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Landroid/graphics/drawable/Drawable;)V", "")]
		public static   void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, global::Android.Graphics.Drawables.Drawable p2)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_ == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_ = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Landroid/graphics/drawable/Drawable;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The Drawable and ImageView wrappers are kept alive until Java returns; no local
			// reference besides the string is created.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_, new JValue (p0), new JValue (native_p1), new JValue (p2));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p2);
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=4 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.graphics.drawable.Drawable'] and parameter[4][@type='com.elvavan.urlimageviewhelper.UrlImageViewCallback']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Landroid/graphics/drawable/Drawable;Lcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V", "")]
		public static   unsafe void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, global::Android.Graphics.Drawables.Drawable p2, global::Ralvaria.IUrlImageViewCallback p3)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Landroid/graphics/drawable/Drawable;Lcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Three wrapper arguments (ImageView, Drawable, callback) are kept alive until the
			// Java call returns.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p2);
			GC.KeepAlive (p3);
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=4 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.graphics.drawable.Drawable'] and parameter[4][@type='long']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Landroid/graphics/drawable/Drawable;J)V", "")]
		public static   void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, global::Android.Graphics.Drawables.Drawable p2, long p3)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_J == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_J = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Landroid/graphics/drawable/Drawable;J)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// SetUrlDrawable(view, url, drawable, UrlImageViewHelper.CacheDurationOneWeek) binds
			// here: the int 604,800,000 widens to long and is sent as J.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_J, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p2);
		}

		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_JLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=5 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.graphics.drawable.Drawable'] and parameter[4][@type='long'] and parameter[5][@type='com.elvavan.urlimageviewhelper.UrlImageViewCallback']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Landroid/graphics/drawable/Drawable;JLcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V", "")]
		public static   unsafe void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, global::Android.Graphics.Drawables.Drawable p2, long p3, global::Ralvaria.IUrlImageViewCallback p4)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_JLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_JLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Landroid/graphics/drawable/Drawable;JLcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The widest Drawable form; the long needs no KeepAlive because it is passed by value.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Landroid_graphics_drawable_Drawable_JLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3), new JValue (p4));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p2);
			GC.KeepAlive (p4);
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=3 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.elvavan.urlimageviewhelper.UrlImageViewCallback']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V", "")]
		public static   unsafe void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, global::Ralvaria.IUrlImageViewCallback p2)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// With a callback as the third argument, C# picks this overload rather than the
			// Drawable or int forms, since an interface type converts to neither.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlImageViewCallback_, new JValue (p0), new JValue (native_p1), new JValue (p2));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p2);
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=3 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;I)V", "")]
		public static   void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, int p2)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_I == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_I = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;I)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_I, new JValue (p0), new JValue (native_p1), new JValue (p2));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_ILcom_elvavan_urlimageviewhelper_UrlImageViewCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=4 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='com.elvavan.urlimageviewhelper.UrlImageViewCallback']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;ILcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V", "")]
		public static   unsafe void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, int p2, global::Ralvaria.IUrlImageViewCallback p3)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_ILcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_ILcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;ILcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The int goes through by value; only the ImageView and callback need KeepAlive.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_ILcom_elvavan_urlimageviewhelper_UrlImageViewCallback_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p3);
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_IJ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=4 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='long']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;IJ)V", "")]
		public static   void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, int p2, long p3)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_IJ == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_IJ = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;IJ)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_IJ, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
		}
		
		static IntPtr id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_IJLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper']/method[@name='setUrlDrawable' and count(parameter)=5 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='long'] and parameter[5][@type='com.elvavan.urlimageviewhelper.UrlImageViewCallback']]"
		[Register ("setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;IJLcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V", "")]
		public static   unsafe void SetUrlDrawable (global::Android.Widget.ImageView p0, string p1, int p2, long p3, global::Ralvaria.IUrlImageViewCallback p4)
		{
			if (id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_IJLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ == IntPtr.Zero)
				id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_IJLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_ = JNIEnv.GetStaticMethodID (class_ref, "setUrlDrawable", "(Landroid/widget/ImageView;Ljava/lang/String;IJLcom/elvavan/urlimageviewhelper/UrlImageViewCallback;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The widest int form; only the string becomes a temporary local reference, and the
			// two wrapper arguments are kept alive until Java returns.
			JNIEnv.CallStaticVoidMethod  (class_ref, id_setUrlDrawable_Landroid_widget_ImageView_Ljava_lang_String_IJLcom_elvavan_urlimageviewhelper_UrlImageViewCallback_, new JValue (p0), new JValue (native_p1), new JValue (p2), new JValue (p3), new JValue (p4));
			JNIEnv.DeleteLocalRef (native_p1);
			GC.KeepAlive (p0);
			GC.KeepAlive (p4);
		}
	}
}
