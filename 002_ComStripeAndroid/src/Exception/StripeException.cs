/*
 * Binds an abstract Java exception class as the root managed type for the exception bindings in
 * this library. Two constructors create the Java object through JNI, one of them with a cause.
 * Both follow the same steps: an existing-handle check, argument marshalling, and creation from
 * the runtime type or a cached constructor ID. RequestId, StatusCode and ToString call the Java
 * methods, choosing a virtual or non-virtual call by comparing GetType with ThresholdType. Each of
 * the three also has a static handler and an n_ callback, which let Java reach a managed override
 * in a subclass.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android.Exception
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='StripeException']"
	[global::Android.Runtime.Register ("com/stripe/android/exception/StripeException", DoNotGenerateAcw=true)]
	public abstract class StripeException : global::Java.Lang.Exception {
		/// <summary>
		/// Register maps this constant to the Java field serialVersionUID.
		/// </summary>
		[global::Android.Runtime.Register ("serialVersionUID")]
		protected new const long SerialVersionUID = 1;
		/// <summary>
		/// Each binding in the hierarchy declares its own handle with new, so this one caches only
		/// this class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/exception/StripeException", ref java_class_handle);
			}
		}
	
		/// <summary>
		/// Derived bindings override both Threshold members, so at run time ThresholdClass is the
		/// Java class of the most derived binding, not necessarily this one.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
	
		protected override global::System.Type ThresholdType {
			get { return typeof (StripeException); }
		}
	
		/// <summary>
		/// Wrapping constructor used when a Java object already exists, for example by
		/// StripeExceptionInvoker, to give it a managed peer.
		/// </summary>
		protected StripeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
		/// <summary>
		/// Separate caches are kept per constructor because each JNI signature has its own method
		/// ID.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='StripeException']/constructor[@name='StripeException' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Integer']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V", "")]
		public unsafe StripeException (string message, string requestId, global::Java.Lang.Integer statusCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Set when this peer is attached to an existing Java object; the Java constructor must
			// then not run.
			if (Handle != IntPtr.Zero)
				return;
	
			// Local references for the two strings; the finally block releases them whichever
			// creation path runs or if it throws.
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_requestId = JNIEnv.NewString (requestId);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_message);
				__args [1] = new JValue (native_requestId);
				__args [2] = new JValue (statusCode);
				// When GetType is a managed subclass, its own Java type is instantiated by
				// signature so its overrides are reachable from Java.
				if (GetType () != typeof (StripeException)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V", __args),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V", __args);
					return;
				}
	
				// Resolved once, then reused by every later call of this constructor.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_requestId);
			}
		}
	
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='StripeException']/constructor[@name='StripeException' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Integer'] and parameter[4][@type='java.lang.Throwable']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", "")]
		public unsafe StripeException (string message, string requestId, global::Java.Lang.Integer statusCode, Java.Lang.Throwable e) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the three-argument constructor: an already attached peer must not
			// create a second Java object.
			if (Handle != IntPtr.Zero)
				return;
	
			IntPtr native_message = JNIEnv.NewString (message);
			IntPtr native_requestId = JNIEnv.NewString (requestId);
			try {
				// Four slots, with the cause last to match the trailing Throwable in the
				// signature.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_message);
				__args [1] = new JValue (native_requestId);
				__args [2] = new JValue (statusCode);
				__args [3] = new JValue (e);
				if (GetType () != typeof (StripeException)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", __args),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V", __args);
					return;
				}
	
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Throwable;)V");
				// The local reference from StartCreateInstance is handed to SetHandle before
				// FinishCreateInstance runs the Java constructor.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Integer_Ljava_lang_Throwable_, __args);
			} finally {
				// Only the strings need releasing; the status code and cause were passed as the
				// handles of objects the caller still owns.
				JNIEnv.DeleteLocalRef (native_message);
				JNIEnv.DeleteLocalRef (native_requestId);
			}
		}
	
		/// <summary>
		/// Delegate for Java-to-managed calls of getRequestId. It is built on first request and
		/// held statically, so the same instance is handed out each time and stays reachable while
		/// native code may call it.
		/// </summary>
		static Delegate cb_getRequestId;
#pragma warning disable 0169
		static Delegate GetGetRequestIdHandler ()
		{
			if (cb_getRequestId == null)
				cb_getRequestId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRequestId);
			return cb_getRequestId;
		}
	
		/// <summary>
		/// Runs when Java calls getRequestId on an object whose managed type overrides RequestId.
		/// It finds the peer without taking the reference, which belongs to the JNI call, and
		/// returns the value as a new Java string.
		/// </summary>
		static IntPtr n_GetRequestId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Exception.StripeException __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Exception.StripeException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.RequestId);
		}
#pragma warning restore 0169
	
		static IntPtr id_getRequestId;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='StripeException']/method[@name='getRequestId' and count(parameter)=0]"
		public virtual unsafe string RequestId {
			// The third value names the handler above, which the runtime asks for the callback
			// when a managed subclass overrides this getter.
			[Register ("getRequestId", "()Ljava/lang/String;", "GetGetRequestIdHandler")]
			get {
				// The ID is taken from this class, and a JNI method ID from a superclass is also
				// valid on subclass instances, so one cached ID serves every derived binding.
				if (id_getRequestId == IntPtr.Zero)
					id_getRequestId = JNIEnv.GetMethodID (class_ref, "getRequestId", "()Ljava/lang/String;");
				// Example: for a PermissionException peer, GetType and ThresholdType are both
				// PermissionException, so the call is virtual. For a managed class derived from it
				// they differ, so the call goes non-virtually to the PermissionException Java
				// class. A managed override calling base.RequestId then runs the Java code instead
				// of re-entering itself through n_GetRequestId. The non-virtual ID is looked up on
				// each call because ThresholdClass varies by binding. GetString takes over the
				// returned local reference and deletes it after copying.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getRequestId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRequestId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	
		/// <summary>
		/// Handler cache for getStatusCode, built and kept the same way as the one for
		/// getRequestId.
		/// </summary>
		static Delegate cb_getStatusCode;
#pragma warning disable 0169
		static Delegate GetGetStatusCodeHandler ()
		{
			if (cb_getStatusCode == null)
				cb_getStatusCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStatusCode);
			return cb_getStatusCode;
		}
	
		/// <summary>
		/// Hands the managed StatusCode back to Java as a new local reference, which the JVM
		/// releases when the native call returns.
		/// </summary>
		static IntPtr n_GetStatusCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Exception.StripeException __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Exception.StripeException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.StatusCode);
		}
#pragma warning restore 0169
	
		static IntPtr id_getStatusCode;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='StripeException']/method[@name='getStatusCode' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.Integer StatusCode {
			// The Java getter returns a boxed Integer, so the property type is the Integer binding
			// rather than an int.
			[Register ("getStatusCode", "()Ljava/lang/Integer;", "GetGetStatusCodeHandler")]
			get {
				if (id_getStatusCode == IntPtr.Zero)
					id_getStatusCode = JNIEnv.GetMethodID (class_ref, "getStatusCode", "()Ljava/lang/Integer;");
				// GetObject takes over the returned local reference while resolving it to a
				// managed Integer; the dispatch rule matches RequestId.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod  (Handle, id_getStatusCode), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStatusCode", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
			}
		}
	
		/// <summary>
		/// Handler cache for toString, used when Java calls toString on an object whose managed
		/// type overrides ToString.
		/// </summary>
		static Delegate cb_toString;
#pragma warning disable 0169
		static Delegate GetToStringHandler ()
		{
			if (cb_toString == null)
				cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
			return cb_toString;
		}
	
		/// <summary>
		/// Calls ToString virtually on the peer, so the most derived managed override produces the
		/// string Java receives.
		/// </summary>
		static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Exception.StripeException __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Exception.StripeException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ToString ());
		}
#pragma warning restore 0169
	
		static IntPtr id_toString;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='StripeException']/method[@name='toString' and count(parameter)=0]"
		[Register ("toString", "()Ljava/lang/String;", "GetToStringHandler")]
		public override unsafe string ToString ()
		{
			// Cached from this class; as with the getters, the ID also works on subclass
			// instances.
			if (id_toString == IntPtr.Zero)
				id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
			// Virtual call when GetType matches ThresholdType. Otherwise the call is non-virtual
			// on ThresholdClass, so a managed override that calls base.ToString gets the Java text
			// instead of recursing.
			if (GetType () == ThresholdType)
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			else
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "toString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
		}
	
	}
}
