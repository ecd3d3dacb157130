/*
 * Wraps a Java BitmapDrawable subclass built from a string, Resources and a Bitmap, and binds its
 * parameterless headshot method so a managed subclass can override it. The constructor creates the
 * Java object. n_Headshot routes Java calls into the managed Headshot, and Headshot calls Java
 * with a dispatch that depends on whether the instance is exactly this type. Brains is a nested
 * Java type with only a handle-wrapping constructor.
 */
using System;
using Android.Runtime;

namespace Ralvaria
{
	public partial class UrlImageViewHelper {
		[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$ZombieDrawable", DoNotGenerateAcw=true)]
		public class ZombieDrawable : global::Android.Graphics.Drawables.BitmapDrawable {
			
			static IntPtr id_ctor_Ljava_lang_String_Landroid_content_res_Resources_Landroid_graphics_Bitmap_;
			[Register (".ctor", "(Ljava/lang/String;Landroid/content/res/Resources;Landroid/graphics/Bitmap;)V", "")]
			public unsafe ZombieDrawable (string p0, global::Android.Content.Res.Resources p1, global::Android.Graphics.Bitmap p2)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a handle is already attached, the Java object exists and is not created a
				// second time.
				if (Handle != IntPtr.Zero)
					return;
		
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// A managed subclass needs its own Java counterpart class, so it is created by
				// type; the exact type uses the cached class_ref and constructor ID instead.
				if (GetType () != typeof (ZombieDrawable)) {
					// Creation happens in two steps: SetHandle binds the allocated object before
					// FinishCreateInstance runs the Java constructor, so the managed peer is
					// attached if that constructor calls back into managed code.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Landroid/content/res/Resources;Landroid/graphics/Bitmap;)V", new JValue (native_p0), new JValue (p1), new JValue (p2)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Landroid/content/res/Resources;Landroid/graphics/Bitmap;)V", new JValue (native_p0), new JValue (p1), new JValue (p2));
					JNIEnv.DeleteLocalRef (native_p0);
					return;
				}
		
				if (id_ctor_Ljava_lang_String_Landroid_content_res_Resources_Landroid_graphics_Bitmap_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Landroid_content_res_Resources_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Landroid/content/res/Resources;Landroid/graphics/Bitmap;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Landroid_content_res_Resources_Landroid_graphics_Bitmap_, new JValue (native_p0), new JValue (p1), new JValue (p2)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Landroid_content_res_Resources_Landroid_graphics_Bitmap_, new JValue (native_p0), new JValue (p1), new JValue (p2));
				// The string is a local reference and is deleted once the constructor has run; the
				// Resources and Bitmap wrappers are kept alive until then.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		
			protected ZombieDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$ZombieDrawable", ref java_class_handle);
				}
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
			
			protected override global::System.Type ThresholdType {
				get { return typeof (ZombieDrawable); }
			}

			static IntPtr id_headshot;
			static Delegate cb_headshot;
#pragma warning disable 0169
			static Delegate GetHeadshotHandler ()
			{
				if (cb_headshot == null)
					cb_headshot = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Headshot);
				return cb_headshot;
			}
		
			static void n_Headshot (IntPtr jnienv, IntPtr native__this)
			{
				global::Ralvaria.UrlImageViewHelper.ZombieDrawable __this = global::Java.Lang.Object.GetObject<global::Ralvaria.UrlImageViewHelper.ZombieDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Headshot ();
			}
#pragma warning restore 0169
		
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='UrlImageViewHelper.ZombieDrawable']/method[@name='headshot' and count(parameter)=0]"
			[Register ("headshot", "()V", "GetHeadshotHandler")]
			public unsafe virtual void Headshot ()
			{
				if (id_headshot == IntPtr.Zero)
					id_headshot = JNIEnv.GetMethodID (class_ref, "headshot", "()V");
		
				// Exact type: a normal virtual call. Subclass: a nonvirtual call to this class's
				// Java headshot, so a managed override that calls base.Headshot() does not land
				// back in its own override through n_Headshot and loop forever.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_headshot);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "headshot", "()V"));
			}

			[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/UrlImageViewHelper$ZombieDrawable$Brains", DoNotGenerateAcw=true)]
			public class Brains : global::Java.Lang.Object {

				protected Brains (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
			
		}
	}
}
