/*
 * Exposes a Java callback that takes a Context and a string and returns a list of Apache HTTP
 * name/value pairs. Java reaches a managed implementation through n_GetHeadersForRequest, which
 * turns the returned list into a Java list handle. IRequestPropertiesCallbackInvoker wraps a
 * Java-side implementation instead. Its constructor checks the handle's type and holds the
 * object's class as a global reference. Its method lookup uses that reference, and Dispose
 * releases it.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Ralvaria
{
	public partial class UrlImageViewHelper {
		[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback", "", "Ralvaria.UrlImageViewHelper/IRequestPropertiesCallbackInvoker")]
		public interface IRequestPropertiesCallback : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper.RequestPropertiesCallback']/method[@name='getHeadersForRequest' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
			[Register ("getHeadersForRequest", "(Landroid/content/Context;Ljava/lang/String;)Ljava/util/ArrayList;", "GetGetHeadersForRequest_Landroid_content_Context_Ljava_lang_String_Handler:Ralvaria.UrlImageViewHelper/IRequestPropertiesCallbackInvoker, UrlImageViewHelper")]
			global::System.Collections.Generic.IList<global::Org.Apache.Http.INameValuePair> GetHeadersForRequest (global::Android.Content.Context p0, string p1);
			
		}
		
		[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback", DoNotGenerateAcw=true)]
		internal class IRequestPropertiesCallbackInvoker : global::Java.Lang.Object, IRequestPropertiesCallback {
			
			/// <summary>
			/// Resolved once when the type is first used; Validate checks every incoming handle
			/// against this interface class.
			/// </summary>
			static readonly IntPtr java_class_ref = JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$RequestPropertiesCallback");
			IntPtr class_ref;

			/// <summary>
			/// Validate runs inside the base-constructor argument, so a handle of the wrong Java
			/// type throws InvalidCastException, naming both class names, before any wrapper state
			/// is set up.
			/// </summary>
			public IRequestPropertiesCallbackInvoker (IntPtr handle, JniHandleOwnership transfer)
				: base (Validate (handle), transfer)
			{
				// The local class reference from GetObjectClass is promoted to a global one so it
				// outlives the current JNI frame, and the local copy is freed at once.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
		
			public static global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback> (handle, transfer);
			}
			
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.elvavan.urlimageviewhelper.UrlImageViewHelper.RequestPropertiesCallback"));
				return handle;
			}
			
			/// <summary>
			/// Deletes the global class reference and zeroes it, so a second Dispose skips the
			/// delete instead of freeing the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
		
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (IRequestPropertiesCallbackInvoker); }
			}
		
			/// <summary>
			/// An instance field rather than a static one, because it is resolved against this
			/// object's own class_ref, which can differ from one instance to the next.
			/// </summary>
			IntPtr id_getHeadersForRequest_Landroid_content_Context_Ljava_lang_String_;
			static Delegate cb_getHeadersForRequest_Landroid_content_Context_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetGetHeadersForRequest_Landroid_content_Context_Ljava_lang_String_Handler ()
			{
				if (cb_getHeadersForRequest_Landroid_content_Context_Ljava_lang_String_ == null)
					cb_getHeadersForRequest_Landroid_content_Context_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetHeadersForRequest_Landroid_content_Context_Ljava_lang_String_);
				return cb_getHeadersForRequest_Landroid_content_Context_Ljava_lang_String_;
			}
		
			/// <summary>
			/// The arguments are wrapped without taking ownership, and the managed implementation's
			/// list is handed back to Java as a new local list handle.
			/// </summary>
			static IntPtr n_GetHeadersForRequest_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback __this = global::Java.Lang.Object.GetObject<global::Ralvaria.UrlImageViewHelper.IRequestPropertiesCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				return JavaList<global::Org.Apache.Http.INameValuePair>.ToLocalJniHandle (__this.GetHeadersForRequest (p0, p1));
			}
#pragma warning restore 0169
		
			/// <summary>
			/// The method ID is looked up once per instance; the returned ArrayList reference is
			/// given to the wrapper with TransferLocalRef, so the wrapper owns it and frees it
			/// later.
			/// </summary>
			public unsafe global::System.Collections.Generic.IList<global::Org.Apache.Http.INameValuePair> GetHeadersForRequest (global::Android.Content.Context p0, string p1)
			{
				if (id_getHeadersForRequest_Landroid_content_Context_Ljava_lang_String_ == IntPtr.Zero)
					id_getHeadersForRequest_Landroid_content_Context_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getHeadersForRequest", "(Landroid/content/Context;Ljava/lang/String;)Ljava/util/ArrayList;");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				global::System.Collections.Generic.IList<global::Org.Apache.Http.INameValuePair> __ret = JavaList<global::Org.Apache.Http.INameValuePair>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getHeadersForRequest_Landroid_content_Context_Ljava_lang_String_, new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
				// Only the argument string is deleted here; the result reference already belongs
				// to __ret.
				JNIEnv.DeleteLocalRef (native_p1);
				return __ret;
			}

		}
		
	}
}
