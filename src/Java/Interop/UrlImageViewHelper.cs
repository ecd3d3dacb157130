/*
 * Tells the Android runtime which managed class to use when a Java object from one package crosses
 * into C#, and binds one Java downloader class for managed use. RegisterPackages registers the
 * package prefix together with a lookup function. On the first lookup that function builds a table
 * of "javaName:ManagedName" pairs, and each later lookup resolves the requested name through that
 * table. AssetUrlDownloader follows the same pattern as the other downloader wrappers: static
 * caches hold the class and method IDs, managed calls choose between virtual and non-virtual JNI
 * dispatch, and handlers let Java calls reach C# overrides.
 */
using System;
using System.Linq;
using System.Text;
using Android.Runtime;

namespace Java.Interop {
	/// <summary>
	/// Maps Java class names in the com/elvavan/urlimageviewhelper package to managed types so the
	/// runtime can wrap Java objects handed across JNI as the right C# class.
	/// </summary>
	internal class __TypeRegistrations {
		/// <summary>
		/// Stays null until the first lookup so the table is built only on demand, and is then
		/// reused for every class in the package.
		/// </summary>
		static string[] package_com_elvavan_urlimageviewhelper_mappings;

		/// <summary>
		/// The two arrays are paired by index, so the single prefix here is matched to the single
		/// lookup function; adding a package means adding to both arrays in the same position.
		/// </summary>
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string [] {
					"com/elvavan/urlimageviewhelper",
				},
				new System.Converter<string, System.Type>[] {				
					lookup_com_elvavan_urlimageviewhelper_package,
				}
			);
		}

		/// <summary>
		/// Returns null when the Java name has no entry in the table, and also when Type.GetType
		/// cannot load the managed name found, so a caller must handle a null type.
		/// </summary>
		static System.Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			return System.Type.GetType (managedType);
		}

		/// <summary>
		/// Example: "com/elvavan/urlimageviewhelper/AssetUrlDownloader" matches the first entry and
		/// yields the name Ralvaria.AssetUrlDownloader, which is then loaded as a Type. Nested Java
		/// classes, written with a $, map to names that use a slash.
		/// </summary>
		static System.Type lookup_com_elvavan_urlimageviewhelper_package (string klass)
		{
			if (package_com_elvavan_urlimageviewhelper_mappings == null){
				package_com_elvavan_urlimageviewhelper_mappings = new string[] {
					"com/elvavan/urlimageviewhelper/AssetUrlDownloader:Ralvaria.AssetUrlDownloader",
					"com/elvavan/urlimageviewhelper/ContactContentUrlDownloader:Ralvaria.ContactContentUrlDownloader",
					"com/elvavan/urlimageviewhelper/ContentUrlDownloader:Ralvaria.ContentUrlDownloader",
					"com/elvavan/urlimageviewhelper/DrawableCache:Ralvaria.DrawableCache",
					"com/elvavan/urlimageviewhelper/FileUrlDownloader:Ralvaria.FileUrlDownloader",
					"com/elvavan/urlimageviewhelper/HttpUrlDownloader:Ralvaria.HttpUrlDownloader",
					"com/elvavan/urlimageviewhelper/LruBitmapCache:Ralvaria.LruBitmapCache",
					"com/elvavan/urlimageviewhelper/LruCache:Ralvaria.LruCache",
					"com/elvavan/urlimageviewhelper/SoftReferenceHashTable:Ralvaria.SoftReferenceHashTable",
					"com/elvavan/urlimageviewhelper/UrlImageViewHelper:Ralvaria.UrlImageViewHelper",
					"com/elvavan/urlimageviewhelper/UrlImageViewHelper$Loader:Ralvaria.UrlImageViewHelper/Loader",
					"com/elvavan/urlimageviewhelper/UrlImageViewHelper$ZombieDrawable:Ralvaria.UrlImageViewHelper/ZombieDrawable",
					"com/elvavan/urlimageviewhelper/UrlImageViewHelper$ZombieDrawable$Brains:Ralvaria.UrlImageViewHelper/ZombieDrawable/Brains",
				};
			}
			return Lookup (package_com_elvavan_urlimageviewhelper_mappings, klass);
		}
	}
}

namespace Ralvaria {
	/// <summary>
	/// This is the same kind of wrapper as ContactContentUrlDownloader but bound to a different
	/// Java class, so it keeps its own static handles and method IDs.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/elvavan/urlimageviewhelper/AssetUrlDownloader", DoNotGenerateAcw=true)]
	public class AssetUrlDownloader : global::Java.Lang.Object, global::Ralvaria.IUrlDownloader {
		internal static IntPtr java_class_handle;

		static IntPtr id_ctor;

		/// <summary>
		/// The runtime calls this when it wraps an existing Java object of this class, for example
		/// one returned from Java, and the given handle is adopted as is.
		/// </summary>
		protected AssetUrlDownloader (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
		public AssetUrlDownloader ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The object returns early when it already has a handle, for example when Java created
			// it first, so a single managed object never ends up tied to two Java objects.
			if (Handle != IntPtr.Zero)
				return;

			// A subclass has its own Java peer, and creating the object from the managed type lets
			// Java calls reach the subclass's overrides.
			if (GetType () != typeof (AssetUrlDownloader)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			if (id_ctor == IntPtr.Zero)
				{ id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V"); }
			// The local reference from StartCreateInstance becomes owned by this object before
			// FinishCreateInstance invokes the Java constructor.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
		}

		/// <summary>
		/// FindClass stores the class reference in java_class_handle the first time and returns
		/// that cached value on later reads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/AssetUrlDownloader", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (AssetUrlDownloader); }
		}

		static Delegate cb_allowCache;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on AllowCache points to this method, and the runtime uses the
		/// delegate it returns to route Java's allowCache into managed code.
		/// </summary>
		static Delegate GetAllowCacheHandler ()
		{
			if (cb_allowCache == null)
				{ cb_allowCache = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AllowCache); }
			return cb_allowCache;
		}

		/// <summary>
		/// The managed peer is found from Java's this pointer, and the call goes through the
		/// virtual AllowCache so that an override in a subclass is honoured.
		/// </summary>
		static bool n_AllowCache (IntPtr jnienv, IntPtr native__this)
		{
			global::Ralvaria.AssetUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.AssetUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AllowCache ();
		}
#pragma warning restore 0169

		static IntPtr id_allowCache;
		[global::Android.Runtime.RegisterAttribute ("allowCache", "()Z", "GetAllowCacheHandler")]
		public virtual bool AllowCache ()
		{
			if (id_allowCache == IntPtr.Zero)
				{ id_allowCache = JNIEnv.GetMethodID (class_ref, "allowCache", "()Z"); }
			// A subclass uses a non-virtual call so that base.AllowCache runs the Java
			// implementation instead of dispatching back to the override.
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

		/// <summary>
		/// The string argument is read into managed form while Java keeps ownership of its
		/// reference.
		/// </summary>
		static bool n_CanDownloadUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Ralvaria.AssetUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.AssetUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
			// A Java string is created for the call and must be freed afterwards, which the
			// DeleteLocalRef below does whichever branch runs.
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
		/// All five Java arguments are converted without taking ownership of them, and the call
		/// goes through the virtual Download.
		/// </summary>
		static void n_Download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
		{
			global::Ralvaria.AssetUrlDownloader __this = global::Java.Lang.Object.GetObject<global::Ralvaria.AssetUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
			// Two local references are created here for the strings and deleted after the call;
			// the other arguments are passed through their existing Java handles.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			if (GetType () == ThresholdType)
				{ JNIEnv.CallVoidMethod (Handle, id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
			} else {
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass,
					JNIEnv.GetMethodID (ThresholdClass, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V"), new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));			}
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			// The context, callback and runnable wrappers are kept reachable until the Java call
			// has finished, so their handles stay valid for its whole duration.
			GC.KeepAlive (p0);
			GC.KeepAlive (p3);
			GC.KeepAlive (p4);
		}

	}
}
