using System;
using Android.Runtime;

namespace Com.Stripe.Android.Exception {

	/// <summary>
	/// A request the service could not take; Param names the parameter at fault, if one is.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='InvalidRequestException']"
	[global::Android.Runtime.Register ("com/stripe/android/exception/InvalidRequestException", DoNotGenerateAcw=true)]
	public class InvalidRequestException : global::Com.Stripe.Android.Exception.StripeException {

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/exception/InvalidRequestException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (InvalidRequestException); }
		}

		protected InvalidRequestException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_;
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", "")]
		public unsafe InvalidRequestException (string message, string param, string requestId, global::Java.Lang.Integer statusCode, Java.Lang.Throwable e) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The object is already bound to a Java object, so nothing is created.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_param = JNIEnv.NewString (param);
			IntPtr native_requestId = JNIEnv.NewString (requestId);
			try {
				// Argument order matches the signature: message, param, requestId, statusCode,
				// cause.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_message);
				__args [1] = new JValue (native_param);
				__args [2] = new JValue (native_requestId);
				__args [3] = new JValue (statusCode);
				__args [4] = new JValue (e);
				// For a managed subclass, the Java instance is made for that subclass's own peer
				// class.
				if (GetType () != typeof (InvalidRequestException)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", __args);
					return;
				}

				// The constructor's method ID is looked up once and cached for later instances.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_, __args);
			} finally {
				// These are freed in finally so the three local references do not leak when
				// creation throws.
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_param);
				JNIEnv.DeleteLocalRef (native_requestId);
			}
		}

		static Delegate cb_getParam;
#pragma warning disable 0169
		/// <summary>
		/// The native-callable delegate is built once. The Register attribute on Param names this
		/// method.
		/// </summary>
		static Delegate GetGetParamHandler ()
		{
			if (cb_getParam == null)
				cb_getParam = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParam);
			return cb_getParam;
		}

		/// <summary>
		/// Entry from Java: finds the managed object behind the handle and returns Param as a new
		/// Java string.
		/// </summary>
		static IntPtr n_GetParam (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Exception.InvalidRequestException __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Exception.InvalidRequestException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Param);
		}
#pragma warning restore 0169

		static IntPtr id_getParam;
		public virtual unsafe string Param {
			[Register ("getParam", "()Ljava/lang/String;", "GetGetParamHandler")]
			get {
				if (id_getParam == IntPtr.Zero)
					id_getParam = JNIEnv.GetMethodID (class_ref, "getParam", "()Ljava/lang/String;");
				// On this exact type a virtual call is made. From a subclass the call is
				// nonvirtual on this class, so Java does not dispatch back into a managed override
				// and loop.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getParam), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getParam", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
