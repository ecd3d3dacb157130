/*
 * Managed wrapper over a Java cache class that derives from SoftReferenceHashTable and is reached
 * only through its static Instance property.
 */
using Android.Runtime;
using System;

namespace Ralvaria {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='DrawableCache']"
	[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/DrawableCache", DoNotGenerateAcw=true)]
	public sealed class DrawableCache : global::Ralvaria.SoftReferenceHashTable {
		/// <summary>
		/// FindClass caches the class reference here through the ref argument, separately from the
		/// base class's cache.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/DrawableCache", ref java_class_handle);
			}
		}

		/// <summary>
		/// Internal: managed callers obtain instances from Instance rather than by construction.
		/// </summary>
		internal DrawableCache (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DrawableCache); }
		}

		/// <summary>
		/// Each get calls the static Java getInstance, looking up the method ID only once.
		/// GetObject takes over the returned local reference (TransferLocalRef) and returns the
		/// managed wrapper for that Java object.
		/// </summary>
		static IntPtr id_getInstance;
		public static unsafe global::Ralvaria.DrawableCache Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='DrawableCache']/method[@name='getInstance' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getInstance", "()Lcom/elvavan/urlimageviewhelper/DrawableCache;", "GetGetInstanceHandler")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/elvavan/urlimageviewhelper/DrawableCache;");
				return global::Java.Lang.Object.GetObject<global::Ralvaria.DrawableCache> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
