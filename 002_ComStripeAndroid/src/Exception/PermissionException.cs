/*
 * Exposes a Java exception class to .NET as a peer type below AuthenticationException. The JNI
 * class handle is looked up on first use and shared by all instances. The two Threshold members
 * name this class and type as the boundary the base binding uses to choose virtual or non-virtual
 * Java calls. The public constructor builds the Java object from a message, a request id and a
 * boxed status code. It takes one of two paths, depending on whether the instance is exactly this
 * type or a managed subclass.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android.Exception
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='PermissionException']"
	[global::Android.Runtime.Register ("com/stripe/android/exception/PermissionException", DoNotGenerateAcw=true)]
	public class PermissionException : global::Com.Stripe.Android.Exception.AuthenticationException {
		/// <summary>
		/// Zero until the first class_ref read fills it through the ref argument, so later reads
		/// skip the lookup.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/exception/PermissionException", ref java_class_handle);
			}
		}
	
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return typeof (PermissionException); }
		}
	
		/// <summary>
		/// Attaches to a Java object that already exists; transfer says whether this peer takes
		/// over the given reference or leaves it with the caller.
		/// </summary>
		protected PermissionException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
		/// <summary>
		/// Constructor method ID, resolved on the first call of the public constructor and reused
		/// by later ones.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='PermissionException']/constructor[@name='PermissionException' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Integer']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V", "")]
		public unsafe PermissionException (string message, string requestId, global::Java.Lang.Integer statusCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when this peer is being attached to an existing Java object,
			// so running the Java constructor again would make a second object.
			if (Handle != IntPtr.Zero)
				return;
	
			// Both strings become JNI local references here; the finally block deletes them on
			// every path, including when instance creation throws.
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_requestId = JNIEnv.NewString (requestId);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_message);
				__args [1] = new JValue (native_requestId);
				__args [2] = new JValue (statusCode);
				// A managed subclass needs its own Java type instantiated so Java-side calls reach
				// its overrides; the cached constructor ID below belongs only to this exact class.
				if (GetType () != typeof (PermissionException)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V", __args),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V", __args);
					return;
				}
	
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V");
				// SetHandle takes over the local reference from StartCreateInstance, and
				// FinishCreateInstance then runs the Java constructor on that object with the same
				// three arguments.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_requestId);
			}
		}
	
	}
}
