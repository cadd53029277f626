/*
 * Binds a Java exception class below InvalidRequestException so .NET code can create, catch and
 * hold it. Its class handle is resolved lazily into a static field. The Threshold members mark
 * this class and type as the point where the inherited getters switch from virtual to non-virtual
 * Java calls. The one public constructor converts three strings, a boxed status code and a cause
 * into JNI arguments. It creates the Java object from the runtime type or from the cached
 * constructor ID, then frees the string references.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android.Exception
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='RateLimitException']"
	[global::Android.Runtime.Register ("com/stripe/android/exception/RateLimitException", DoNotGenerateAcw=true)]
	public class RateLimitException : global::Com.Stripe.Android.Exception.InvalidRequestException {
		/// <summary>
		/// Filled by the first class_ref read through the ref argument; zero means the class has
		/// not been looked up yet.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/exception/RateLimitException", ref java_class_handle);
			}
		}
	
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return typeof (RateLimitException); }
		}
	
		/// <summary>
		/// Used when the Java object exists first; transfer decides whether this peer owns the
		/// passed reference.
		/// </summary>
		protected RateLimitException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
		/// <summary>
		/// Cached ID of the five-argument Java constructor, looked up once and shared by all
		/// instances.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='RateLimitException']/constructor[@name='RateLimitException' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.Integer'] and parameter[5][@type='java.lang.Throwable']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", "")]
		public unsafe RateLimitException (string message, string param, string requestId, global::Java.Lang.Integer statusCode, Java.Lang.Throwable e) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Non-zero when the peer was created for an existing Java object, in which case the
			// Java constructor must not run a second time.
			if (Handle != IntPtr.Zero)
				return;
	
			// Each string becomes a JNI local reference; all three are deleted in the finally
			// block whether creation succeeds or throws.
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_param = JNIEnv.NewString (param);
			IntPtr native_requestId = JNIEnv.NewString (requestId);
			try {
				// Java reads arguments by position, so the order must match the signature exactly:
				// message, param, request id, status code, cause.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_message);
				__args [1] = new JValue (native_param);
				__args [2] = new JValue (native_requestId);
				// The status code and the cause go in as the handles of the objects the caller
				// passed, so no reference is created for them and the finally block frees only
				// strings.
				__args [3] = new JValue (statusCode);
				__args [4] = new JValue (e);
				// For a managed subclass the object is made from that subclass's Java type by
				// signature, so the cached ID, which is valid only for this class, is not used.
				if (GetType () != typeof (RateLimitException)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", __args),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", __args);
					return;
				}
	
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V");
				// The new object's local reference is handed to SetHandle, and
				// FinishCreateInstance then invokes the constructor with the same five arguments.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_param);
				JNIEnv.DeleteLocalRef (native_requestId);
			}
		}
	
	}
}
