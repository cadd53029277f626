/*
 * Wraps the Java class com/stripe/android/EphemeralKeyManager as a .NET Java.Lang.Object, keeping
 * its JNI class handle and offering a constructor that adopts an existing Java reference.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android']/class[@name='EphemeralKeyManager']"
	[global::Android.Runtime.Register ("com/stripe/android/EphemeralKeyManager", DoNotGenerateAcw=true)]
	public partial class EphemeralKeyManager : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass keep the looked-up class in that
				// field for later reads.
				return JNIEnv.FindClass ("com/stripe/android/EphemeralKeyManager", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EphemeralKeyManager); }
		}

		protected EphemeralKeyManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
