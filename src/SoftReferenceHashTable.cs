/*
 * Binds the Java class com/elvavan/urlimageviewhelper/SoftReferenceHashTable as a managed type
 * with no callable members, built only around an existing handle.
 */
using System;
using Android.Runtime;

namespace Ralvaria {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.elvavan.urlimageviewhelper']/class[@name='SoftReferenceHashTable']"
	[global::Android.Runtime.Register ("com/elvavan/urlimageviewhelper/SoftReferenceHashTable", DoNotGenerateAcw=true)]
	public class SoftReferenceHashTable : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Looked up on first read and kept in java_class_handle, so later reads return the same
		/// handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/elvavan/urlimageviewhelper/SoftReferenceHashTable", ref java_class_handle);
			}
		}

		protected SoftReferenceHashTable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SoftReferenceHashTable); }
		}
	}
}
