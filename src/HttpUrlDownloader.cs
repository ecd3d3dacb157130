/*
 * Wraps the Java class com/elvavan/urlimageviewhelper/HttpUrlDownloader so C# can construct it,
 * read and set its request-properties callback, and call allowCache, canDownloadUrl and download
 * through JNI. It also lets Java call back into C# overrides of those members. For each call from
 * C#, a JNI method ID is cached in a static field on first use. The Java method is then called
 * virtually when the runtime type is exactly HttpUrlDownloader, and non-virtually against
 * ThresholdClass when a C# subclass is involved. For the reverse direction, each Get...Handler
 * lazily builds a delegate over a static n_ method, which turns raw JNI handles into managed
 * objects and calls the managed virtual member.
 */
using System;
using System.Text;
using Android.Runtime;
using Android.Content;
using Java.Lang;

namespace Ralvaria
{
    /// <summary>
    /// DoNotGenerateAcw = true binds this type to the existing Java class instead of asking for a
    /// new Java callable wrapper to be emitted for it.
    /// </summary>
    [Register("com/elvavan/urlimageviewhelper/HttpUrlDownloader", DoNotGenerateAcw = true)]
    public class HttpUrlDownloader : Java.Lang.Object, IUrlDownloader, IJavaObject, IDisposable
    {
        /// <summary>
        /// Starts at IntPtr.Zero. JNIEnv.FindClass fills it through the ref parameter the first
        /// time class_ref is read, and later reads reuse the cached class reference.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/elvavan/urlimageviewhelper/HttpUrlDownloader", ref java_class_handle);
            }
        }

        /// <summary>
        /// The Java class where dispatch stops. Members compare GetType() with ThresholdType, and
        /// when they differ they call the Java method non-virtually on this class.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return class_ref;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return typeof(HttpUrlDownloader);
            }
        }

        /// <summary>
        /// Used when the runtime wraps a Java instance that already exists; transfer says whether
        /// this wrapper takes ownership of javaReference.
        /// </summary>
        protected HttpUrlDownloader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}

        static IntPtr id_ctor;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='HttpUrlDownloader']/constructor[@name='HttpUrlDownloader' and count(parameter)=0]"
        [Register(".ctor", "()V", "")]
        public HttpUrlDownloader() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle already present means the Java peer exists, so the constructor returns
            // instead of creating a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // For a C# subclass, the Java object is created from the subclass's own registered
            // Java type. Java then holds the subclass peer, whose overrides route back into C#,
            // rather than a plain HttpUrlDownloader.
            if (GetType () != typeof (HttpUrlDownloader)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "()V");
                return;
            }

            // Only reached for exactly HttpUrlDownloader. The "<init>" ()V ID is looked up once,
            // then the object is created in two steps. SetHandle takes ownership of the local
            // reference before FinishCreateInstance runs the Java constructor on it.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }

        /// <summary>
        /// Holds the delegate built on first request, so every later lookup returns the same
        /// instance.
        /// </summary>
        static Delegate cb_getRequestPropertiesCallback;
#pragma warning disable 169
        static Delegate GetGetRequestPropertiesCallbackHandler ()
        {
            if (cb_getRequestPropertiesCallback == null)
                cb_getRequestPropertiesCallback = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequestPropertiesCallback);
            return cb_getRequestPropertiesCallback;
        }

        /// <summary>
        /// Runs when Java calls getRequestPropertiesCallback on a managed subclass. The wrapper for
        /// native__this is found without taking ownership, the managed property is read, and a new
        /// local reference is returned for Java to use.
        /// </summary>
        static IntPtr n_GetRequestPropertiesCallback (IntPtr jnienv, IntPtr native__this)
        {
            Ralvaria.HttpUrlDownloader __this = global::Java.Lang.Object.GetObject<Ralvaria.HttpUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.RequestPropertiesCallback);
        }
#pragma warning restore 169

        static Delegate cb_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_;
#pragma warning disable 169
        static Delegate GetSetRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_Handler ()
        {
            if (cb_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_ == null)
                cb_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_);
            return cb_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_;
        }

        /// <summary>
        /// Both the receiver and the callback argument are resolved to managed objects without
        /// taking ownership of the incoming references. The value is then assigned through the
        /// virtual property, so a C# override of the setter sees it.
        /// </summary>
        static void n_SetRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Ralvaria.HttpUrlDownloader __this = global::Java.Lang.Object.GetObject<Ralvaria.HttpUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback p0 = global::Java.Lang.Object.GetObject<global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RequestPropertiesCallback = p0;
        }
#pragma warning restore 169

        /// <summary>
        /// Method IDs for the getter and setter, looked up against class_ref on first use and
        /// shared by all instances.
        /// </summary>
        static IntPtr id_getRequestPropertiesCallback;
        static IntPtr id_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_;
        public unsafe virtual global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback RequestPropertiesCallback
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='HttpUrlDownloader']/method[@name='getRequestPropertiesCallback' and count(parameter)=0]"
            [Register("getRequestPropertiesCallback", "()Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;", "GetGetRequestPropertiesCallbackHandler")]
            get {
                if (id_getRequestPropertiesCallback == IntPtr.Zero)
                    id_getRequestPropertiesCallback = JNIEnv.GetMethodID (class_ref, "getRequestPropertiesCallback", "()Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;");
                // In the non-virtual branch the method ID is looked up on ThresholdClass on every
                // call rather than cached. In both branches the returned local reference is handed
                // over with TransferLocalRef, so the managed wrapper takes ownership of it.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback>(JNIEnv.CallObjectMethod  (Handle, id_getRequestPropertiesCallback), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRequestPropertiesCallback", "()Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;")), JniHandleOwnership.TransferLocalRef);
            }
            [Register("setRequestPropertiesCallback", "(Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;)V", "GetSetRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_Handler")]
            set {
                if (id_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_ == IntPtr.Zero)
                    id_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_ = JNIEnv.GetMethodID (class_ref, "setRequestPropertiesCallback", "(Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;)V");
                // value is passed to Java as a JValue carrying its Java handle.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setRequestPropertiesCallback_Lcom_elvavan_urlimageviewhelper_UrlImageViewHelper_RequestPropertiesCallback_, new JValue (value));
                else {
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRequestPropertiesCallback", "(Lcom/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback;)V"), new JValue (value));
				// Keeps value reachable until the JNI call has returned, so its Java handle cannot
				// be invalidated by collection while Java is using it.
				GC.KeepAlive (value);
                }
            }
        }

        static Delegate cb_allowCache;
#pragma warning disable 169
        static Delegate GetAllowCacheHandler ()
        {
            if (cb_allowCache == null)
                cb_allowCache = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_AllowCache);
            return cb_allowCache;
        }

        /// <summary>
        /// Entry for Java's allowCache on a managed subclass; it returns whatever bool the managed
        /// override produces.
        /// </summary>
        static bool n_AllowCache (IntPtr jnienv, IntPtr native__this)
        {
            Ralvaria.HttpUrlDownloader __this = global::Java.Lang.Object.GetObject<Ralvaria.HttpUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.AllowCache ();
        }
#pragma warning restore 169

        static IntPtr id_allowCache;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='HttpUrlDownloader']/method[@name='allowCache' and count(parameter)=0]"
        [Register("allowCache", "()Z", "GetAllowCacheHandler")]
        public unsafe virtual bool AllowCache()
        {
            // The result comes entirely from the Java allowCache implementation, reached through
            // the same virtual or non-virtual split as the other members.
            if (id_allowCache == IntPtr.Zero)
                id_allowCache = JNIEnv.GetMethodID (class_ref, "allowCache", "()Z");
            if (GetType () == ThresholdType)
                return JNIEnv.CallBooleanMethod  (Handle, id_allowCache);
            else
                return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "allowCache", "()Z"));
        }

        static Delegate cb_canDownloadUrl_Ljava_lang_String_;
#pragma warning disable 169
        static Delegate GetCanDownloadUrl_Ljava_lang_String_Handler ()
        {
            if (cb_canDownloadUrl_Ljava_lang_String_ == null)
                cb_canDownloadUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_CanDownloadUrl_Ljava_lang_String_);
            return cb_canDownloadUrl_Ljava_lang_String_;
        }

        /// <summary>
        /// The incoming string handle is copied into a .NET string without taking ownership of the
        /// Java reference, then passed to the managed CanDownloadUrl.
        /// </summary>
        static bool n_CanDownloadUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Ralvaria.HttpUrlDownloader __this = global::Java.Lang.Object.GetObject<Ralvaria.HttpUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            return __this.CanDownloadUrl (p0);
        }
#pragma warning restore 169

        static IntPtr id_canDownloadUrl_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='HttpUrlDownloader']/method[@name='canDownloadUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register("canDownloadUrl", "(Ljava/lang/String;)Z", "GetCanDownloadUrl_Ljava_lang_String_Handler")]
        public unsafe virtual bool CanDownloadUrl(string p0)
        {
            if (id_canDownloadUrl_Ljava_lang_String_ == IntPtr.Zero)
                id_canDownloadUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "canDownloadUrl", "(Ljava/lang/String;)Z");
            // Creates a local Java string for p0 that must stay valid for the whole Java call.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            bool __ret;
            if (GetType () == ThresholdType)
                __ret = JNIEnv.CallBooleanMethod  (Handle, id_canDownloadUrl_Ljava_lang_String_, new JValue (native_p0));
            else
                __ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canDownloadUrl", "(Ljava/lang/String;)Z"), new JValue (native_p0));
            // Deleted only after __ret is stored, so the string lives through the call and
            // repeated calls do not pile up local references.
            JNIEnv.DeleteLocalRef (native_p0);
            return __ret;
        }

        static Delegate cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
#pragma warning disable 169
        static Delegate GetDownload_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_Handler ()
        {
            if (cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ == null)
                cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_);
            return cb_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
        }

        /// <summary>
        /// Converts five JNI handles for Java's download call. The Context, callback and Runnable
        /// are resolved to managed wrappers, and the two strings are copied, all without taking
        /// ownership. Then the managed virtual Download runs.
        /// </summary>
        static void n_Download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
        {
            Ralvaria.HttpUrlDownloader __this = global::Java.Lang.Object.GetObject<Ralvaria.HttpUrlDownloader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            global::Ralvaria.IUrlDownloaderUrlDownloaderCallback p3 = global::Java.Lang.Object.GetObject<global::Ralvaria.IUrlDownloaderUrlDownloaderCallback> (native_p3, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.IRunnable p4 = global::Java.Lang.Object.GetObject<global::Java.Lang.IRunnable> (native_p4, JniHandleOwnership.DoNotTransfer);
            __this.Download (p0, p1, p2, p3, p4);
        }
#pragma warning restore 169

        static IntPtr id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='HttpUrlDownloader']/method[@name='download' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.elvavan.urlimageviewhelper.UrlDownloader.UrlDownloaderCallback'] and parameter[5][@type='java.lang.Runnable']]"
        [Register("download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V", "GetDownload_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_Handler")]
        public unsafe virtual void Download(global::Android.Content.Context p0, string p1, string p2, global::Ralvaria.IUrlDownloaderUrlDownloaderCallback p3, global::Java.Lang.IRunnable p4)
        {
            // Caches the five-argument download method ID on first use; the non-virtual branch
            // looks it up again on ThresholdClass.
            if (id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ == IntPtr.Zero)
                id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V");
            // Both strings become local Java strings. The Context, callback and Runnable are
            // passed as their existing handles through JValue.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            IntPtr native_p2 = JNIEnv.NewString (p2);
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_download_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_, new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V"), new JValue (p0), new JValue (native_p1), new JValue (native_p2), new JValue (p3), new JValue (p4));
            // The two string references are freed once the Java call has returned.
            JNIEnv.DeleteLocalRef (native_p1);
            JNIEnv.DeleteLocalRef (native_p2);
			// Keeps the three object arguments reachable until after the JNI call, so their
			// handles stay valid while Java runs download.
			GC.KeepAlive (p0);
			GC.KeepAlive (p3);
			GC.KeepAlive (p4);
        }
    }
}
