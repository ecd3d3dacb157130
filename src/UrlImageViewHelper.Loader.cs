/*
 * Connects an abstract Java download-completion callback to .NET in both directions. Java reaches
 * managed code through n_OnDownloadComplete, which the runtime finds through the handler method
 * named in the Register attribute. That method wraps the raw JNI handles and forwards them to the
 * abstract OnDownloadComplete, which a managed subclass implements. LoaderInvoker goes the other
 * way: for a Java instance with no managed subclass, its override turns the stream and string into
 * JNI references and calls the Java method.
 */
using System;
using System.IO;
using Android.Runtime;

namespace Ralvaria
{
	public partial class UrlImageViewHelper {
		[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$Loader", DoNotGenerateAcw=true)]
		public abstract class Loader : global::Java.Lang.Object, IUrlDownloaderUrlDownloaderCallback {

			/// <summary>
			/// Wraps an existing Java instance; transfer says whether this wrapper takes over the
			/// given JNI reference or leaves it with the caller.
			/// </summary>
			protected Loader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves the Java class on first read and stores it in java_class_handle through the
			/// ref argument, so later reads reuse it; LoaderInvoker inherits this property and uses
			/// it for its method lookup.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$Loader", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Loader); }
			}
			
			static Delegate cb_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the native-callable delegate only once and keeps it in a static field, so the
			/// same delegate stays referenced for as long as Java may call it.
			/// </summary>
			static Delegate GetOnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_Handler ()
			{
				if (cb_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ == null)
					cb_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_);
				return cb_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_;
			}
		
			/// <summary>
			/// Each JNI handle arrives unowned (DoNotTransfer), so the wrappers made here never
			/// free the caller's references; the stream handle becomes a .NET Stream that reads
			/// from the Java InputStream.
			/// </summary>
			static void n_OnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				Ralvaria.UrlImageViewHelper.Loader __this = global::Java.Lang.Object.GetObject<Ralvaria.UrlImageViewHelper.Loader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Ralvaria.IUrlDownloader p0 = global::Java.Lang.Object.GetObject<global::Ralvaria.IUrlDownloader> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::System.IO.Stream p1 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnDownloadComplete (p0, p1, p2);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper.Loader']/method[@name='onDownloadComplete' and count(parameter)=3 and parameter[1][@type='com.elvavan.urlimageviewhelper.UrlDownloader'] and parameter[2][@type='java.io.InputStream'] and parameter[3][@type='java.lang.String']]"
			[Register ("onDownloadComplete", "(Lcom/elvavan/urlimageviewhelper/UrlDownloader;Ljava/io/InputStream;Ljava/lang/String;)V", "GetOnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_Handler")]
			public abstract void OnDownloadComplete (global::Ralvaria.IUrlDownloader p0, global::System.IO.Stream p1, string p2);
		}
		
		/// <summary>
		/// Concrete wrapper for a Java Loader that has no managed subclass; its only work is
		/// calling the Java implementation of onDownloadComplete.
		/// </summary>
		[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$Loader", DoNotGenerateAcw=true)]
		internal class LoaderInvoker : Loader {
		
			static IntPtr id_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_;
		public LoaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		
		protected override global::System.Type ThresholdType {
			get { return typeof (LoaderInvoker); }
		}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper.Loader']/method[@name='onDownloadComplete' and count(parameter)=3 and parameter[1][@type='com.elvavan.urlimageviewhelper.UrlDownloader'] and parameter[2][@type='java.io.InputStream'] and parameter[3][@type='java.lang.String']]"
			[Register ("onDownloadComplete", "(Lcom/elvavan/urlimageviewhelper/UrlDownloader;Ljava/io/InputStream;Ljava/lang/String;)V", "GetOnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_Handler")]
			public override unsafe void OnDownloadComplete (global::Ralvaria.IUrlDownloader p0, global::System.IO.Stream p1, string p2)
			{
				// The method ID is resolved once against the shared class_ref and reused on every
				// later call.
				if (id_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ == IntPtr.Zero)
					id_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onDownloadComplete", "(Lcom/elvavan/urlimageviewhelper/UrlDownloader;Ljava/io/InputStream;Ljava/lang/String;)V");
				// The .NET stream is wrapped as a Java InputStream and the string is copied into a
				// Java string; both are local references, so they are deleted once the call
				// returns.
				IntPtr native_p1 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				JNIEnv.CallVoidMethod  (Handle, id_onDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_, new JValue (p0), new JValue (native_p1), new JValue (native_p2));
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				// Keeps the managed arguments reachable until the Java call has returned, so the
				// Java objects behind them are not released mid-call.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}

		}
	}
}
