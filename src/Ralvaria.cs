/*
 * Declares C# binding interfaces for three Java interfaces so that managed code can call Java
 * implementations and Java can call managed ones. Each Register attribute on an interface gives
 * the Java type's JNI name and the invoker type used to wrap a Java object that implements it.
 * Each Register attribute on a method gives the Java method name, its JNI signature and a
 * connector naming a handler method, its type and the assembly. In the signatures, "Z" is a Java
 * boolean and "V" is void, so "()Z" on AllowCache means no arguments and a boolean result.
 * IUrlDownloader.Download receives an IUrlDownloaderUrlDownloaderCallback and an IRunnable along
 * with a Context and two strings. The callback's OnDownloadComplete is handed back an
 * IUrlDownloader, which links the two interfaces. IUrlImageViewCallback stands apart and receives
 * an ImageView, a Bitmap, a string and a flag in OnLoaded.
 */
using System;
using Android.Runtime;

namespace Ralvaria {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/interface[@name='UrlDownloader']"
	[Register ("com/elvavan/urlimageviewhelper/UrlDownloader", "", "Ralvaria.IUrlDownloaderInvoker")]
	public interface IUrlDownloader : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/interface[@name='UrlDownloader']/method[@name='allowCache' and count(parameter)=0]"
		[Register ("allowCache", "()Z", "GetAllowCacheHandler:Ralvaria.IUrlDownloaderInvoker, UrlImageViewHelper")]
		bool AllowCache ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/interface[@name='UrlDownloader']/method[@name='canDownloadUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("canDownloadUrl", "(Ljava/lang/String;)Z", "GetCanDownloadUrl_Ljava_lang_String_Handler:Ralvaria.IUrlDownloaderInvoker, UrlImageViewHelper")]
		bool CanDownloadUrl (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/interface[@name='UrlDownloader']/method[@name='download' and count(parameter)=5 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='UrlDownloader.UrlDownloaderCallback'] and parameter[5][@type='java.lang.Runnable']]"
		[Register ("download", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback;Ljava/lang/Runnable;)V", "GetDownload_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Lcom_elvavan_urlimageviewhelper_UrlDownloader_UrlDownloaderCallback_Ljava_lang_Runnable_Handler:Ralvaria.IUrlDownloaderInvoker, UrlImageViewHelper")]
		void Download (Android.Content.Context p0, string p1, string p2, Ralvaria.IUrlDownloaderUrlDownloaderCallback p3, Java.Lang.IRunnable p4);

	}

	/// <summary>
	/// The "$" in the JNI name marks a Java nested type, so this interface binds a type declared
	/// inside the Java UrlDownloader interface. An instance of it is what Download takes as its
	/// fourth argument. The JNI signature of OnDownloadComplete lists java.io.InputStream, which
	/// surfaces on the C# side as System.IO.Stream.
	/// </summary>
	[Register ("com/elvavan/urlimageviewhelper/UrlDownloader$UrlDownloaderCallback", "", "Ralvaria.IUrlDownloaderUrlDownloaderCallbackInvoker")]
	public interface IUrlDownloaderUrlDownloaderCallback : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/interface[@name='UrlDownloader']/interface[@name='UrlDownloader.UrlDownloaderCallback']/method[@name='onDownloadComplete' and count(parameter)=3 and parameter[1][@type='com.elvavan.urlimageviewhelper.UrlDownloader'] and parameter[2][@type='java.io.InputStream'] and parameter[3][@type='java.lang.String']]"
		[Register ("onDownloadComplete", "(Lcom/elvavan/urlimageviewhelper/UrlDownloader;Ljava/io/InputStream;Ljava/lang/String;)V", "GetOnDownloadComplete_Lcom_elvavan_urlimageviewhelper_UrlDownloader_Ljava_io_InputStream_Ljava_lang_String_Handler:Ralvaria.IUrlDownloaderUrlDownloaderCallbackInvoker, UrlImageViewHelper")]
		void OnDownloadComplete (Ralvaria.IUrlDownloader p0, System.IO.Stream p1, string p2);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/interface[@name='UrlImageViewCallback']"
	[Register ("com/elvavan/urlimageviewhelper/UrlImageViewCallback", "", "Ralvaria.IUrlImageViewCallbackInvoker")]
	public interface IUrlImageViewCallback : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/interface[@name='UrlImageViewCallback']/method[@name='onLoaded' and count(parameter)=4 and parameter[1][@type='android.widget.ImageView'] and parameter[2][@type='android.graphics.Bitmap'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='boolean']]"
		[Register ("onLoaded", "(Landroid/widget/ImageView;Landroid/graphics/Bitmap;Ljava/lang/String;Z)V", "GetOnLoaded_Landroid_widget_ImageView_Landroid_graphics_Bitmap_Ljava_lang_String_ZHandler:Ralvaria.IUrlImageViewCallbackInvoker, UrlImageViewHelper")]
		void OnLoaded (Android.Widget.ImageView p0, Android.Graphics.Bitmap p1, string p2, bool p3);

	}
}
