/*
 * Carries a payment result string between Java and .NET through the result-listener interface.
 * Outbound, OnPaymentResult looks up its method ID on the listener's runtime class once per
 * instance, passes the string as a temporary local reference and deletes it afterwards. Inbound, a
 * cached delegate routes Java calls to a static n_ callback, which finds the managed listener and
 * copies the string before calling it. The constructor validates the handle and pins the runtime
 * class; Dispose releases it.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='PaymentResultListener']"
    [global::Android.Runtime.Register ("com/stripe/android/PaymentResultListener", DoNotGenerateAcw=true)]
    internal partial class IPaymentResultListenerInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.IPaymentResultListener {

        /// <summary>
        /// Global reference to the runtime class of the result listener, which a completion provider reports to.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IPaymentResultListenerInvoker); }
        }

        /// <summary>
        /// Built once and held statically, so the same delegate is returned on each request and is
        /// not collected while native code can call it.
        /// </summary>
        static Delegate cb_onPaymentResult_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOnPaymentResult_Ljava_lang_String_Handler ()
        {
            if (cb_onPaymentResult_Ljava_lang_String_ == null)
                cb_onPaymentResult_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPaymentResult_Ljava_lang_String_);
            return cb_onPaymentResult_Ljava_lang_String_;
        }

        /// <summary>
        /// The listener and the result string stay owned by the JNI call; the string is copied into
        /// managed memory before OnPaymentResult runs.
        /// </summary>
        static void n_OnPaymentResult_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Stripe.Android.IPaymentResultListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IPaymentResultListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnPaymentResult (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on first call against this instance's runtime class.
        /// </summary>
        IntPtr id_onPaymentResult_Ljava_lang_String_;
        public unsafe void OnPaymentResult (string p0)
        {
            if (id_onPaymentResult_Ljava_lang_String_ == IntPtr.Zero)
                id_onPaymentResult_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onPaymentResult", "(Ljava/lang/String;)V");
            // Temporary local reference for the result string, deleted right after the Java method
            // returns.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onPaymentResult_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        /// <summary>
        /// Interface class that Validate checks against, resolved at type initialization.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/PaymentResultListener");

        public static new global::Com.Stripe.Android.IPaymentResultListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IPaymentResultListener> (handle, transfer);
        }

        /// <summary>
        /// Runs in the base-constructor argument, so an object that is not a result listener throws
        /// InvalidCastException before any peer exists.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.PaymentResultListener"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Guarded and zeroed so a repeated Dispose does not delete the global reference again.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IPaymentResultListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // A global copy of the runtime class outlives this native frame; the local reference
            // is freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
