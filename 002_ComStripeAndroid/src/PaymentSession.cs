/*
 * Exposes the Java PaymentSession class to C#. Each managed call is forwarded across JNI to the
 * Java object, and Java can call back into managed overrides. Each method resolves its JNI method
 * ID once into a static field and packs its arguments into a stack-allocated JValue array. It then
 * calls virtually when the object's type is exactly PaymentSession, and non-virtually on the Java
 * class otherwise. The static n_ methods, reached through the Get...Handler delegates named in
 * each Register attribute, are the reverse path: they find the managed peer and call its virtual
 * member. The nested invoker wraps a Java listener for managed callers. The implementor is a Java
 * listener that raises managed EventHandler delegates.
 */
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Support.Design.Widget;
using Com.Stripe.Android;
using Com.Stripe.Android.Model;
using Com.Stripe.Android.View;
using Java.Lang.Annotation;
using Boolean = Java.Lang.Boolean;
using Double = Java.Lang.Double;
using String = Java.Lang.String;
namespace Com.Stripe.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']"
	[global::Android.Runtime.Register ("com/stripe/android/PaymentSession", DoNotGenerateAcw=true)]
	public class PaymentSession : Java.Lang.Object
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/field[@name='EXTRA_PAYMENT_SESSION_ACTIVE']"
		[Register ("EXTRA_PAYMENT_SESSION_ACTIVE")]
		public const string ExtraPaymentSessionActive = (string) "payment_session_active";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/field[@name='PAYMENT_SESSION_CONFIG']"
		[Register ("PAYMENT_SESSION_CONFIG")]
		public const string PaymentSessionConfig = (string) "payment_session_config";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/field[@name='PAYMENT_SESSION_DATA_KEY']"
		[Register ("PAYMENT_SESSION_DATA_KEY")]
		public const string PaymentSessionDataKey = (string) "payment_session_data";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/field[@name='TOKEN_PAYMENT_SESSION']"
		[Register ("TOKEN_PAYMENT_SESSION")]
		public const string TokenPaymentSession = (string) "PaymentSession";

		/// <summary>
		/// Cache for the JNI class reference of com/stripe/android/PaymentSession. It starts at
		/// IntPtr.Zero and is filled on first use through class_ref, so the class lookup happens
		/// only once per process.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// JNIEnv.FindClass receives the cache by ref. On the first read it looks the class up and
		/// stores the handle. Later reads return the stored handle, so every method ID lookup below
		/// shares one class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/PaymentSession", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class the base object uses when a call must target PaymentSession's own
		/// implementation rather than an override. The non-virtual branches of every method pass
		/// this.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each wrapper method compares GetType() against this value. Equality means the instance
		/// is a plain PaymentSession, and a normal virtual JNI call is used. Any managed subclass
		/// takes the non-virtual branch instead.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (PaymentSession); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. The transfer value says
		/// whether this wrapper takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected PaymentSession (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached JNI method ID for the Java constructor taking an Activity. It stays IntPtr.Zero
		/// until the first plain PaymentSession is constructed.
		/// </summary>
		static IntPtr id_ctor_Landroid_app_Activity_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/constructor[@name='PaymentSession' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register (".ctor", "(Landroid/app/Activity;)V", "")]
		public unsafe PaymentSession (global::Android.App.Activity hostActivity) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already bound to this object, so creating
			// another Java instance would orphan it. Construction stops here in that case.
			if (Handle != IntPtr.Zero)
				return;

			// Only one slot is needed because the Java constructor signature
			// (Landroid/app/Activity;)V has a single parameter. The array lives on the stack and
			// is valid only for the duration of this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (hostActivity);
			// A managed subclass has its own Java peer type. Creation goes by GetType() and the
			// signature string, so the runtime builds that subclass's Java class rather than plain
			// PaymentSession. It then returns without using the cached constructor ID, which
			// belongs to the base class.
			if (GetType () != typeof (PaymentSession)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Landroid/app/Activity;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				// FinishCreateInstance runs the Java constructor on the object allocated by
				// StartCreateInstance. The two calls must stay paired and in this order, or the
				// Java object is left unconstructed.
				JNIEnv.FinishCreateInstance (Handle, "(Landroid/app/Activity;)V", __args);
				return;
			}

			// The constructor ID is looked up by the special name <init> and cached. Later
			// constructions of plain PaymentSession objects skip the JNI lookup.
			if (id_ctor_Landroid_app_Activity_ == IntPtr.Zero)
				id_ctor_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/app/Activity;)V");
			// TransferLocalRef hands the local reference returned by StartCreateInstance to this
			// object, so the caller must not delete it.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_app_Activity_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_app_Activity_, __args);
		}

		/// <summary>
		/// Holds the delegate Java invokes for getPaymentSessionData. It is built once and reused
		/// so the same callable object is returned to the runtime on every request.
		/// </summary>
		static Delegate cb_getPaymentSessionData;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of the PaymentSessionData getter. The runtime calls it
		/// when registering a managed subclass that overrides the property, and it creates the
		/// delegate only if none exists yet.
		/// </summary>
		static Delegate GetGetPaymentSessionDataHandler ()
		{
			if (cb_getPaymentSessionData == null)
				cb_getPaymentSessionData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPaymentSessionData);
			return cb_getPaymentSessionData;
		}

		/// <summary>
		/// Entry point from Java when a managed override must supply the session data. It resolves
		/// the managed peer without taking ownership of the incoming reference. It reads the
		/// possibly overridden property and returns a new local JNI handle for Java to receive.
		/// </summary>
		static IntPtr n_GetPaymentSessionData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PaymentSessionData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getPaymentSessionData, resolved against class_ref on first access.
		/// </summary>
		static IntPtr id_getPaymentSessionData;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='getPaymentSessionData' and count(parameter)=0]"
		public virtual Com.Stripe.Android.PaymentSessionData PaymentSessionData {
			[Register ("getPaymentSessionData", "()Lcom/stripe/android/PaymentSessionData;", "GetGetPaymentSessionDataHandler")]
			get {
				if (id_getPaymentSessionData == IntPtr.Zero)
					id_getPaymentSessionData = JNIEnv.GetMethodID (class_ref, "getPaymentSessionData", "()Lcom/stripe/android/PaymentSessionData;");
				// For an exact PaymentSession, a virtual call is enough. For a subclass, the call
				// goes non-virtually to the Java base implementation. This is needed because a
				// virtual call would reach the overriding Java peer, which would call back into
				// the managed override and loop. In both branches the returned reference is owned
				// by the wrapper via TransferLocalRef.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionData> (JNIEnv.CallObjectMethod (Handle, id_getPaymentSessionData), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionData> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPaymentSessionData", "()Lcom/stripe/android/PaymentSessionData;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate Java uses to reach a managed override of CompletePayment.
		/// </summary>
		static Delegate cb_completePayment_Lcom_stripe_android_PaymentCompletionProvider_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback delegate for completePayment lazily, the first time the runtime asks
		/// for it.
		/// </summary>
		static Delegate GetCompletePayment_Lcom_stripe_android_PaymentCompletionProvider_Handler ()
		{
			if (cb_completePayment_Lcom_stripe_android_PaymentCompletionProvider_ == null)
				cb_completePayment_Lcom_stripe_android_PaymentCompletionProvider_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CompletePayment_Lcom_stripe_android_PaymentCompletionProvider_);
			return cb_completePayment_Lcom_stripe_android_PaymentCompletionProvider_;
		}

		/// <summary>
		/// Resolves both the session and the provider from their JNI handles without taking
		/// ownership, then dispatches to the virtual CompletePayment. A managed override therefore
		/// runs when Java calls completePayment.
		/// </summary>
		static void n_CompletePayment_Lcom_stripe_android_PaymentCompletionProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_provider)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The provider arrives as an interface. GetObject returns an existing managed peer or
			// a wrapper implementing IPaymentCompletionProvider.
			global::Com.Stripe.Android.IPaymentCompletionProvider provider = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IPaymentCompletionProvider> (native_provider, JniHandleOwnership.DoNotTransfer);
			__this.CompletePayment (provider);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for completePayment, whose signature takes one
		/// PaymentCompletionProvider and returns void.
		/// </summary>
		static IntPtr id_completePayment_Lcom_stripe_android_PaymentCompletionProvider_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='completePayment' and count(parameter)=1 and parameter[1][@type='com.stripe.android.PaymentCompletionProvider']]"
		[Register ("completePayment", "(Lcom/stripe/android/PaymentCompletionProvider;)V", "GetCompletePayment_Lcom_stripe_android_PaymentCompletionProvider_Handler")]
		public virtual unsafe void CompletePayment (Com.Stripe.Android.IPaymentCompletionProvider provider)
		{
			if (id_completePayment_Lcom_stripe_android_PaymentCompletionProvider_ == IntPtr.Zero)
				id_completePayment_Lcom_stripe_android_PaymentCompletionProvider_ = JNIEnv.GetMethodID (class_ref, "completePayment", "(Lcom/stripe/android/PaymentCompletionProvider;)V");
			// One JValue slot holds the provider reference passed to the Java method.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (provider);
			// Same dispatch rule as the other members: virtual for an exact PaymentSession,
			// non-virtual on ThresholdClass for subclasses, to avoid re-entering a managed
			// override. The non-virtual branch looks up its method ID on every call rather than
			// caching it.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_completePayment_Lcom_stripe_android_PaymentCompletionProvider_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "completePayment", "(Lcom/stripe/android/PaymentCompletionProvider;)V"), __args);
		}

		/// <summary>
		/// Cached delegate for Java calls to handlePaymentData on a managed subclass.
		/// </summary>
		static Delegate cb_handlePaymentData_IILandroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate with the five-argument shape JNI uses: environment, receiver,
		/// two ints and the Intent handle.
		/// </summary>
		static Delegate GetHandlePaymentData_IILandroid_content_Intent_Handler ()
		{
			if (cb_handlePaymentData_IILandroid_content_Intent_ == null)
				cb_handlePaymentData_IILandroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, int, IntPtr, bool>) n_HandlePaymentData_IILandroid_content_Intent_);
			return cb_handlePaymentData_IILandroid_content_Intent_;
		}

		/// <summary>
		/// The two int codes pass through unchanged. Only the Intent handle needs converting to a
		/// managed object, and that conversion leaves ownership with Java. The bool result from the
		/// possibly overridden method is handed back to Java as the JNI boolean return.
		/// </summary>
		static bool n_HandlePaymentData_IILandroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, int requestCode, int resultCode, IntPtr native_data)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Intent data = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_data, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HandlePaymentData (requestCode, resultCode, data);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for handlePaymentData, signature (IILandroid/content/Intent;)Z: two
		/// Java ints and an Intent returning boolean.
		/// </summary>
		static IntPtr id_handlePaymentData_IILandroid_content_Intent_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='handlePaymentData' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='android.content.Intent']]"
		[Register ("handlePaymentData", "(IILandroid/content/Intent;)Z", "GetHandlePaymentData_IILandroid_content_Intent_Handler")]
		public virtual unsafe bool HandlePaymentData (int requestCode, int resultCode, global::Android.Content.Intent data)
		{
			if (id_handlePaymentData_IILandroid_content_Intent_ == IntPtr.Zero)
				id_handlePaymentData_IILandroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "handlePaymentData", "(IILandroid/content/Intent;)Z");
			// Three slots in the order of the Java signature: requestCode, resultCode, then the
			// Intent. Reordering them would pass values to the wrong Java parameters.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (requestCode);
			__args [1] = new JValue (resultCode);
			__args [2] = new JValue (data);
			bool __ret;
			// The boolean comes straight from the Java method. This wrapper adds no logic of its
			// own, so its meaning is whatever the Java implementation returns.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_handlePaymentData_IILandroid_content_Intent_, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "handlePaymentData", "(IILandroid/content/Intent;)Z"), __args);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the two-argument init overload. The three-argument overload keeps a
		/// separate cache because JNI tells them apart by signature.
		/// </summary>
		static Delegate cb_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the init callback once. The Func shape ends in bool to match the Z return in the
		/// Java signature.
		/// </summary>
		static Delegate GetInit_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Handler ()
		{
			if (cb_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_ == null)
				cb_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_);
			return cb_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_;
		}

		/// <summary>
		/// Converts the listener and config handles to managed objects without taking ownership and
		/// calls the virtual two-argument Init. A managed override is reached when Java invokes
		/// init.
		/// </summary>
		static bool n_Init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener, IntPtr native_paymentSessionConfig)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener may be a managed implementor or a Java listener. GetObject yields a
			// usable IPaymentSessionListener either way.
			global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener listener = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.PaymentSessionConfig paymentSessionConfig = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (native_paymentSessionConfig, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Init (listener, paymentSessionConfig);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for init(PaymentSessionListener, PaymentSessionConfig). The $ in the signature
		/// is JNI's spelling of the nested Java type PaymentSession.PaymentSessionListener.
		/// </summary>
		static IntPtr id_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='init' and count(parameter)=2 and parameter[1][@type='com.stripe.android.PaymentSession.PaymentSessionListener'] and parameter[2][@type='com.stripe.android.PaymentSessionConfig']]"
		[Register ("init", "(Lcom/stripe/android/PaymentSession$PaymentSessionListener;Lcom/stripe/android/PaymentSessionConfig;)Z", "GetInit_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Handler")]
		public virtual unsafe bool Init (Com.Stripe.Android.PaymentSession.IPaymentSessionListener listener, Com.Stripe.Android.PaymentSessionConfig paymentSessionConfig)
		{
			if (id_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_ == IntPtr.Zero)
				id_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_ = JNIEnv.GetMethodID (class_ref, "init", "(Lcom/stripe/android/PaymentSession$PaymentSessionListener;Lcom/stripe/android/PaymentSessionConfig;)Z");
			// Listener first, config second, matching the Java parameter order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (listener);
			__args [1] = new JValue (paymentSessionConfig);
			bool __ret;
			// The boolean result is returned as given by Java. The exact-type check again chooses
			// between virtual and non-virtual dispatch.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Lcom/stripe/android/PaymentSession$PaymentSessionListener;Lcom/stripe/android/PaymentSessionConfig;)Z"), __args);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for the init overload that also takes a saved-state Bundle.
		/// </summary>
		static Delegate cb_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the three-argument init once. It has one more IntPtr parameter
		/// than the two-argument handler, for the Bundle.
		/// </summary>
		static Delegate GetInit_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_Handler ()
		{
			if (cb_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_ == null)
				cb_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_);
			return cb_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Bridges Java's three-argument init into managed code. The listener, config and Bundle
		/// handles are all converted without taking ownership.
		/// </summary>
		static bool n_Init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_listener, IntPtr native_paymentSessionConfig, IntPtr native_savedInstanceState)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener listener = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.PaymentSessionConfig paymentSessionConfig = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (native_paymentSessionConfig, JniHandleOwnership.DoNotTransfer);
			// The saved-state Bundle is converted like the other arguments. Whatever the Java
			// caller passed is forwarded to the managed Init as-is.
			global::Android.OS.Bundle savedInstanceState = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_savedInstanceState, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Init (listener, paymentSessionConfig, savedInstanceState);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the init overload whose signature ends in Landroid/os/Bundle; before the
		/// boolean return.
		/// </summary>
		static IntPtr id_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='init' and count(parameter)=3 and parameter[1][@type='com.stripe.android.PaymentSession.PaymentSessionListener'] and parameter[2][@type='com.stripe.android.PaymentSessionConfig'] and parameter[3][@type='android.os.Bundle']]"
		[Register ("init", "(Lcom/stripe/android/PaymentSession$PaymentSessionListener;Lcom/stripe/android/PaymentSessionConfig;Landroid/os/Bundle;)Z", "GetInit_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_Handler")]
		public virtual unsafe bool Init (Com.Stripe.Android.PaymentSession.IPaymentSessionListener listener, Com.Stripe.Android.PaymentSessionConfig paymentSessionConfig, global::Android.OS.Bundle savedInstanceState)
		{
			if (id_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_ == IntPtr.Zero)
				id_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "init", "(Lcom/stripe/android/PaymentSession$PaymentSessionListener;Lcom/stripe/android/PaymentSessionConfig;Landroid/os/Bundle;)Z");
			// Three slots: listener, config and the saved-state Bundle, in Java parameter order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (listener);
			__args [1] = new JValue (paymentSessionConfig);
			__args [2] = new JValue (savedInstanceState);
			bool __ret;
			// Dispatches to Java init with the Bundle and returns its boolean unchanged.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_init_Lcom_stripe_android_PaymentSession_PaymentSessionListener_Lcom_stripe_android_PaymentSessionConfig_Landroid_os_Bundle_, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Lcom/stripe/android/PaymentSession$PaymentSessionListener;Lcom/stripe/android/PaymentSessionConfig;Landroid/os/Bundle;)Z"), __args);
			return __ret;
		}

		/// <summary>
		/// Cached delegate through which Java reaches a managed OnDestroy override.
		/// </summary>
		static Delegate cb_onDestroy;
#pragma warning disable 0169
		/// <summary>
		/// Creates the onDestroy delegate lazily. Action fits because the Java method returns void
		/// and takes no arguments.
		/// </summary>
		static Delegate GetOnDestroyHandler ()
		{
			if (cb_onDestroy == null)
				cb_onDestroy = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDestroy);
			return cb_onDestroy;
		}

		/// <summary>
		/// Finds the managed peer and runs its virtual OnDestroy, so subclass cleanup runs when
		/// Java calls onDestroy.
		/// </summary>
		static void n_OnDestroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDestroy ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for onDestroy with signature ()V.
		/// </summary>
		static IntPtr id_onDestroy;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='onDestroy' and count(parameter)=0]"
		[Register ("onDestroy", "()V", "GetOnDestroyHandler")]
		public virtual unsafe void OnDestroy ()
		{
			if (id_onDestroy == IntPtr.Zero)
				id_onDestroy = JNIEnv.GetMethodID (class_ref, "onDestroy", "()V");
			// No arguments, so the JNI call passes only the handle and method ID.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_onDestroy);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onDestroy", "()V"));
		}

		/// <summary>
		/// Cached delegate for Java calls to presentPaymentMethodSelection on a managed subclass.
		/// </summary>
		static Delegate cb_presentPaymentMethodSelection;
#pragma warning disable 0169
		/// <summary>
		/// Builds the no-argument void delegate on first request.
		/// </summary>
		static Delegate GetPresentPaymentMethodSelectionHandler ()
		{
			if (cb_presentPaymentMethodSelection == null)
				cb_presentPaymentMethodSelection = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PresentPaymentMethodSelection);
			return cb_presentPaymentMethodSelection;
		}

		/// <summary>
		/// Forwards a Java call of presentPaymentMethodSelection to the managed virtual, so an
		/// override replaces the Java behaviour for calls coming from Java.
		/// </summary>
		static void n_PresentPaymentMethodSelection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PresentPaymentMethodSelection ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for presentPaymentMethodSelection, signature ()V.
		/// </summary>
		static IntPtr id_presentPaymentMethodSelection;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='presentPaymentMethodSelection' and count(parameter)=0]"
		[Register ("presentPaymentMethodSelection", "()V", "GetPresentPaymentMethodSelectionHandler")]
		public virtual unsafe void PresentPaymentMethodSelection ()
		{
			if (id_presentPaymentMethodSelection == IntPtr.Zero)
				id_presentPaymentMethodSelection = JNIEnv.GetMethodID (class_ref, "presentPaymentMethodSelection", "()V");
			// Virtual call for an exact PaymentSession. A subclass goes non-virtually to the Java
			// implementation to avoid recursing into its own override.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_presentPaymentMethodSelection);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "presentPaymentMethodSelection", "()V"));
		}

		/// <summary>
		/// Cached delegate for Java calls to presentShippingFlow.
		/// </summary>
		static Delegate cb_presentShippingFlow;
#pragma warning disable 0169
		/// <summary>
		/// Builds the presentShippingFlow delegate once.
		/// </summary>
		static Delegate GetPresentShippingFlowHandler ()
		{
			if (cb_presentShippingFlow == null)
				cb_presentShippingFlow = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_PresentShippingFlow);
			return cb_presentShippingFlow;
		}

		/// <summary>
		/// Reverse path for presentShippingFlow: finds the managed peer and invokes the virtual
		/// method.
		/// </summary>
		static void n_PresentShippingFlow (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PresentShippingFlow ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for presentShippingFlow, signature ()V.
		/// </summary>
		static IntPtr id_presentShippingFlow;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='presentShippingFlow' and count(parameter)=0]"
		[Register ("presentShippingFlow", "()V", "GetPresentShippingFlowHandler")]
		public virtual unsafe void PresentShippingFlow ()
		{
			if (id_presentShippingFlow == IntPtr.Zero)
				id_presentShippingFlow = JNIEnv.GetMethodID (class_ref, "presentShippingFlow", "()V");
			// Same exact-type dispatch rule as the other void methods.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_presentShippingFlow);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "presentShippingFlow", "()V"));
		}

		/// <summary>
		/// Cached delegate for savePaymentSessionInstanceState callbacks from Java.
		/// </summary>
		static Delegate cb_savePaymentSessionInstanceState_Landroid_os_Bundle_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate taking the outState handle, on first request.
		/// </summary>
		static Delegate GetSavePaymentSessionInstanceState_Landroid_os_Bundle_Handler ()
		{
			if (cb_savePaymentSessionInstanceState_Landroid_os_Bundle_ == null)
				cb_savePaymentSessionInstanceState_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SavePaymentSessionInstanceState_Landroid_os_Bundle_);
			return cb_savePaymentSessionInstanceState_Landroid_os_Bundle_;
		}

		/// <summary>
		/// Wraps the outState Bundle without taking ownership before calling the managed virtual.
		/// Java keeps the reference, so anything written to it is visible to the Java caller.
		/// </summary>
		static void n_SavePaymentSessionInstanceState_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_outState)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle outState = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_outState, JniHandleOwnership.DoNotTransfer);
			__this.SavePaymentSessionInstanceState (outState);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for savePaymentSessionInstanceState, which takes one Bundle and returns void.
		/// </summary>
		static IntPtr id_savePaymentSessionInstanceState_Landroid_os_Bundle_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='savePaymentSessionInstanceState' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[Register ("savePaymentSessionInstanceState", "(Landroid/os/Bundle;)V", "GetSavePaymentSessionInstanceState_Landroid_os_Bundle_Handler")]
		public virtual unsafe void SavePaymentSessionInstanceState (global::Android.OS.Bundle outState)
		{
			if (id_savePaymentSessionInstanceState_Landroid_os_Bundle_ == IntPtr.Zero)
				id_savePaymentSessionInstanceState_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "savePaymentSessionInstanceState", "(Landroid/os/Bundle;)V");
			// The outState Bundle is passed as a reference. The Java method works on the same
			// Bundle object the caller holds.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (outState);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_savePaymentSessionInstanceState_Landroid_os_Bundle_, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "savePaymentSessionInstanceState", "(Landroid/os/Bundle;)V"), __args);
		}

		/// <summary>
		/// Cached delegate for setCartTotal callbacks.
		/// </summary>
		static Delegate cb_setCartTotal_J;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate. Its long parameter matches the Java long (J) in the
		/// signature.
		/// </summary>
		static Delegate GetSetCartTotal_JHandler ()
		{
			if (cb_setCartTotal_J == null)
				cb_setCartTotal_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_SetCartTotal_J);
			return cb_setCartTotal_J;
		}

		/// <summary>
		/// The 64-bit cart total arrives by value and is passed straight to the virtual
		/// SetCartTotal without conversion.
		/// </summary>
		static void n_SetCartTotal_J (IntPtr jnienv, IntPtr native__this, long cartTotal)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCartTotal (cartTotal);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for setCartTotal(J)V. The J means the argument is a 64-bit Java long, the same
		/// width as the C# long.
		/// </summary>
		static IntPtr id_setCartTotal_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='setCartTotal' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setCartTotal", "(J)V", "GetSetCartTotal_JHandler")]
		public virtual unsafe void SetCartTotal (long cartTotal)
		{
			if (id_setCartTotal_J == IntPtr.Zero)
				id_setCartTotal_J = JNIEnv.GetMethodID (class_ref, "setCartTotal", "(J)V");
			// JValue holds the full 64-bit value, so no truncation happens crossing into Java.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (cartTotal);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_setCartTotal_J, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCartTotal", "(J)V"), __args);
		}

		/// <summary>
		/// Cached delegate for updateIsPaymentReadyToCharge callbacks.
		/// </summary>
		static Delegate cb_updateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate once, with two object handles in and a bool out.
		/// </summary>
		static Delegate GetUpdateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_Handler ()
		{
			if (cb_updateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_ == null)
				cb_updateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_UpdateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_);
			return cb_updateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_;
		}

		/// <summary>
		/// Converts the config and data handles to managed objects without taking ownership. It
		/// returns the boolean from the possibly overridden managed method to Java.
		/// </summary>
		static bool n_UpdateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paymentSessionConfig, IntPtr native_paymentSessionData)
		{
			global::Com.Stripe.Android.PaymentSession __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.PaymentSessionConfig paymentSessionConfig = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (native_paymentSessionConfig, JniHandleOwnership.DoNotTransfer);
			global::Com.Stripe.Android.PaymentSessionData paymentSessionData = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionData> (native_paymentSessionData, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.UpdateIsPaymentReadyToCharge (paymentSessionConfig, paymentSessionData);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for updateIsPaymentReadyToCharge, taking a config and a data object and
		/// returning boolean.
		/// </summary>
		static IntPtr id_updateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession']/method[@name='updateIsPaymentReadyToCharge' and count(parameter)=2 and parameter[1][@type='com.stripe.android.PaymentSessionConfig'] and parameter[2][@type='com.stripe.android.PaymentSessionData']]"
		[Register ("updateIsPaymentReadyToCharge", "(Lcom/stripe/android/PaymentSessionConfig;Lcom/stripe/android/PaymentSessionData;)Z", "GetUpdateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_Handler")]
		public virtual unsafe bool UpdateIsPaymentReadyToCharge (Com.Stripe.Android.PaymentSessionConfig paymentSessionConfig, Com.Stripe.Android.PaymentSessionData paymentSessionData)
		{
			if (id_updateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_ == IntPtr.Zero)
				id_updateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_ = JNIEnv.GetMethodID (class_ref, "updateIsPaymentReadyToCharge", "(Lcom/stripe/android/PaymentSessionConfig;Lcom/stripe/android/PaymentSessionData;)Z");
			// Config first, data second, as the Java signature requires.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (paymentSessionConfig);
			__args [1] = new JValue (paymentSessionData);
			bool __ret;
			// Returns Java's boolean unchanged, using virtual or non-virtual dispatch by the
			// exact-type rule.
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallBooleanMethod  (Handle, id_updateIsPaymentReadyToCharge_Lcom_stripe_android_PaymentSessionConfig_Lcom_stripe_android_PaymentSessionData_, __args);
			else
				__ret = JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "updateIsPaymentReadyToCharge", "(Lcom/stripe/android/PaymentSessionConfig;Lcom/stripe/android/PaymentSessionData;)Z"), __args);
			return __ret;
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession.PaymentSessionListener']"
		[Register ("com/stripe/android/PaymentSession$PaymentSessionListener", "", "Com.Stripe.Android.PaymentSession/IPaymentSessionListenerInvoker")]
		public interface IPaymentSessionListener : IJavaObject, IDisposable {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession.PaymentSessionListener']/method[@name='onCommunicatingStateChanged' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("onCommunicatingStateChanged", "(Z)V", "GetOnCommunicatingStateChanged_ZHandler:Com.Stripe.Android.PaymentSession/IPaymentSessionListenerInvoker, StripeAndroid")]
			void OnCommunicatingStateChanged (bool p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession.PaymentSessionListener']/method[@name='onError' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
			[Register ("onError", "(ILjava/lang/String;)V", "GetOnError_ILjava_lang_String_Handler:Com.Stripe.Android.PaymentSession/IPaymentSessionListenerInvoker, StripeAndroid")]
			void OnError (int p0, string p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/class[@name='PaymentSession.PaymentSessionListener']/method[@name='onPaymentSessionDataChanged' and count(parameter)=1 and parameter[1][@type='com.stripe.android.PaymentSessionData']]"
			[Register ("onPaymentSessionDataChanged", "(Lcom/stripe/android/PaymentSessionData;)V", "GetOnPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_Handler:Com.Stripe.Android.PaymentSession/IPaymentSessionListenerInvoker, StripeAndroid")]
			void OnPaymentSessionDataChanged (global::Com.Stripe.Android.PaymentSessionData p0);
			
		}
		
		/// <summary>
		/// Lets managed code call a Java object that implements PaymentSessionListener. The runtime
		/// builds one when a Java listener has no managed peer.
		/// </summary>
		[global::Android.Runtime.Register ("com/stripe/android/PaymentSession$PaymentSessionListener", DoNotGenerateAcw=true)]
		internal class IPaymentSessionListenerInvoker : global::Java.Lang.Object, IPaymentSessionListener
		{
			/// <summary>
			/// Static reference to the listener interface. Validate checks every wrapped handle
			/// against it before the object is built.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/PaymentSession$PaymentSessionListener");

			/// <summary>
			/// Unlike PaymentSession, this returns the per-instance class_ref: the runtime class of
			/// the wrapped object, not the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IPaymentSessionListenerInvoker); }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class, used for method ID
			/// lookups. It is owned by this instance and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns an existing managed peer for the handle when there is one. Otherwise it
			/// creates an appropriate wrapper, honouring the transfer mode for the reference.
			/// </summary>
			public static IPaymentSessionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPaymentSessionListener> (handle, transfer);
			}

			/// <summary>
			/// Called inside the base constructor argument, so it runs before this object takes the
			/// handle. A handle that is not an instance of the listener interface throws
			/// InvalidCastException, naming both the actual and expected classes.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.PaymentSession.PaymentSessionListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference and zeroes the field before base disposal. A
			/// second Dispose then sees IntPtr.Zero and does not delete the reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference. It is promoted to a global one so it
			/// outlives this JNI frame, and the local is deleted right away to free its slot.
			/// </summary>
			public IPaymentSessionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java calls to onCommunicatingStateChanged routed into managed
			/// code.
			/// </summary>
			static Delegate cb_onCommunicatingStateChanged_Z;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate with a bool parameter, matching the Z in the Java signature,
			/// once.
			/// </summary>
			static Delegate GetOnCommunicatingStateChanged_ZHandler ()
			{
				if (cb_onCommunicatingStateChanged_Z == null)
					cb_onCommunicatingStateChanged_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OnCommunicatingStateChanged_Z);
				return cb_onCommunicatingStateChanged_Z;
			}

			/// <summary>
			/// Finds the managed listener for the incoming handle and passes the flag to its
			/// OnCommunicatingStateChanged.
			/// </summary>
			static void n_OnCommunicatingStateChanged_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnCommunicatingStateChanged (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Instance field rather than static: the ID is looked up on this object's own
			/// class_ref, which can differ between wrapped listeners.
			/// </summary>
			IntPtr id_onCommunicatingStateChanged_Z;
			/// <summary>
			/// Calls the wrapped Java listener directly with a virtual call. There is no exact-type
			/// check here because the invoker is never subclassed on the managed side.
			/// </summary>
			public unsafe void OnCommunicatingStateChanged (bool p0)
			{
				if (id_onCommunicatingStateChanged_Z == IntPtr.Zero)
					id_onCommunicatingStateChanged_Z = JNIEnv.GetMethodID (class_ref, "onCommunicatingStateChanged", "(Z)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onCommunicatingStateChanged_Z, __args);
			}

			/// <summary>
			/// Cached delegate for Java onError calls into a managed listener.
			/// </summary>
			static Delegate cb_onError_ILjava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the onError delegate once. The string travels as an IntPtr handle and is
			/// converted later.
			/// </summary>
			static Delegate GetOnError_ILjava_lang_String_Handler ()
			{
				if (cb_onError_ILjava_lang_String_ == null)
					cb_onError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnError_ILjava_lang_String_);
				return cb_onError_ILjava_lang_String_;
			}

			/// <summary>
			/// Copies the Java string into a managed string without taking its reference, then
			/// forwards the int code and text to the managed OnError.
			/// </summary>
			static void n_OnError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnError (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID for onError, resolved against this object's class_ref.
			/// </summary>
			IntPtr id_onError_ILjava_lang_String_;
			public unsafe void OnError (int p0, string p1)
			{
				if (id_onError_ILjava_lang_String_ == IntPtr.Zero)
					id_onError_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(ILjava/lang/String;)V");
				// Creates a Java string as a local reference for the call.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod (Handle, id_onError_ILjava_lang_String_, __args);
				// Deletes the local string reference once the call returns. Without this, repeated
				// calls could fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p1);
			}

			/// <summary>
			/// Cached delegate for onPaymentSessionDataChanged callbacks from Java.
			/// </summary>
			static Delegate cb_onPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_;
#pragma warning disable 0169
			/// <summary>
			/// Builds the delegate once, with one object handle for the data argument.
			/// </summary>
			static Delegate GetOnPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_Handler ()
			{
				if (cb_onPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_ == null)
					cb_onPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_);
				return cb_onPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_;
			}

			/// <summary>
			/// Wraps the incoming session data without taking ownership and hands it to the managed
			/// listener.
			/// </summary>
			static void n_OnPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSession.IPaymentSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Stripe.Android.PaymentSessionData p0 = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionData> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnPaymentSessionDataChanged (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance ID for onPaymentSessionDataChanged on the wrapped object's class.
			/// </summary>
			IntPtr id_onPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_;
			/// <summary>
			/// Passes the data object to the Java listener with a virtual call.
			/// </summary>
			public unsafe void OnPaymentSessionDataChanged (global::Com.Stripe.Android.PaymentSessionData p0)
			{
				if (id_onPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_ == IntPtr.Zero)
					id_onPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_ = JNIEnv.GetMethodID (class_ref, "onPaymentSessionDataChanged", "(Lcom/stripe/android/PaymentSessionData;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onPaymentSessionDataChanged_Lcom_stripe_android_PaymentSessionData_, __args);
			}

		}
		
		/// <summary>
		/// Holds the flag from OnCommunicatingStateChanged so an EventHandler subscriber can read
		/// it.
		/// </summary>
		public class CommunicatingStateChangedEventArgs : global::System.EventArgs {
			public CommunicatingStateChangedEventArgs (bool p0)
			{
				this.p0 = p0;
			}
			
			bool p0;
			public bool P0 {
				get { return p0; }
			}
		}
		
		/// <summary>
		/// Holds the int code and the message from OnError for EventHandler subscribers. Both
		/// values are stored unchanged.
		/// </summary>
		public class ErrorEventArgs : global::System.EventArgs {
			public ErrorEventArgs (int p0, string p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			
			int p0;
			public int P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}
		}
		
		/// <summary>
		/// Holds the session data object from OnPaymentSessionDataChanged for EventHandler
		/// subscribers.
		/// </summary>
		public class PaymentSessionDataChangedEventArgs : global::System.EventArgs {
			public PaymentSessionDataChangedEventArgs (global::Com.Stripe.Android.PaymentSessionData p0)
			{
				this.p0 = p0;
			}
			
			global::Com.Stripe.Android.PaymentSessionData p0;
			public global::Com.Stripe.Android.PaymentSessionData P0 {
				get { return p0; }
			}
		}
		
		/// <summary>
		/// A Java-visible listener whose callbacks raise managed EventHandler delegates. The
		/// Register attribute gives its Java class name in the mono package.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/stripe/android/PaymentSession_PaymentSessionListenerImplementor")]
		internal sealed class IPaymentSessionListenerImplementor : global::Java.Lang.Object, IPaymentSessionListener {
			
			/// <summary>
			/// The object passed as the sender argument to every raised handler. It is set once in
			/// the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java peer from the registered class name with a no-argument constructor.
			/// Ownership of the returned local reference passes to this object.
			/// </summary>
			public IPaymentSessionListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/stripe/android/PaymentSession_PaymentSessionListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java no-argument constructor on the allocated instance. The sender is
				// stored only after the peer is fully constructed.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Stays null until a subscriber attaches. While it is null, the callback below does
			/// nothing.
			/// </summary>
			public EventHandler<global::Com.Stripe.Android.PaymentSession.CommunicatingStateChangedEventArgs> OnCommunicatingStateChangedHandler;
			public void OnCommunicatingStateChanged (bool p0)
			{
				// The handler is copied to a local first. A subscriber removed on another thread
				// between the null check and the call then cannot cause a NullReferenceException.
				var __h = OnCommunicatingStateChangedHandler;
				if (__h != null)
					__h (sender, new global::Com.Stripe.Android.PaymentSession.CommunicatingStateChangedEventArgs (p0));
			}

			/// <summary>
			/// Subscribers for OnError. No event is raised while this is null.
			/// </summary>
			public EventHandler<global::Com.Stripe.Android.PaymentSession.ErrorEventArgs> OnErrorHandler;
			public void OnError (int p0, string p1)
			{
				// Same copy-then-check pattern as above. The int and string are wrapped unchanged
				// in ErrorEventArgs.
				var __h = OnErrorHandler;
				if (__h != null)
					__h (sender, new global::Com.Stripe.Android.PaymentSession.ErrorEventArgs (p0, p1));
			}

			/// <summary>
			/// Subscribers for OnPaymentSessionDataChanged. It is null until a handler is attached.
			/// </summary>
			public EventHandler<global::Com.Stripe.Android.PaymentSession.PaymentSessionDataChangedEventArgs> OnPaymentSessionDataChangedHandler;
			public void OnPaymentSessionDataChanged (global::Com.Stripe.Android.PaymentSessionData p0)
			{
				// Copies the delegate before testing it, then raises it with the new data wrapped
				// in PaymentSessionDataChangedEventArgs.
				var __h = OnPaymentSessionDataChangedHandler;
				if (__h != null)
					__h (sender, new global::Com.Stripe.Android.PaymentSession.PaymentSessionDataChangedEventArgs (p0));
			}

			/// <summary>
			/// Returns true only when all three handler fields are null, meaning the implementor
			/// has no subscribers left. For example, with only OnErrorHandler set, it returns
			/// false.
			/// </summary>
			internal static bool __IsEmpty (IPaymentSessionListenerImplementor value)
			{
				return value.OnCommunicatingStateChangedHandler == null && value.OnErrorHandler == null && value.OnPaymentSessionDataChangedHandler == null;
			}
		}
		
	}
}
