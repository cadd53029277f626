/*
 * Connects a Java payment-completion provider with .NET in both directions for its single method,
 * which takes session data and a result listener. The constructor validates the handle against the
 * interface and keeps the object's runtime class as a global reference. CompletePayment resolves
 * its method ID on that class once per instance and calls the Java method. Inbound calls go
 * through a cached delegate to a static n_ callback that converts both arguments into managed
 * objects before calling the interface method. Dispose releases the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='PaymentCompletionProvider']"
    [global::Android.Runtime.Register ("com/stripe/android/PaymentCompletionProvider", DoNotGenerateAcw=true)]
    internal partial class IPaymentCompletionProviderInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.IPaymentCompletionProvider {

        /// <summary>
        /// Global reference to the wrapped provider's runtime class, set in the constructor and
        /// released in Dispose.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IPaymentCompletionProviderInvoker); }
        }

        /// <summary>
        /// Kept per instance because it is resolved on this object's own runtime class.
        /// </summary>
        IntPtr id_completePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_;

        /// <summary>
        /// Delegate cache, filled on first request; keeping it static reuses one delegate and keeps
        /// it reachable for Java.
        /// </summary>
        static Delegate cb_completePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_;
        static Delegate GetCompletePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_Handler ()
        {
            if (cb_completePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_ == null)
                cb_completePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CompletePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_);
            return cb_completePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_;
        }

        /// <summary>
        /// Resolves the provider, the session data and the result listener without taking their
        /// references, which stay with the JNI call, then passes both to CompletePayment.
        /// </summary>
        static void n_CompletePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Stripe.Android.IPaymentCompletionProvider __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IPaymentCompletionProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Stripe.Android.PaymentSessionData p0 = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionData> (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Stripe.Android.IPaymentResultListener p1 = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IPaymentResultListener> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.CompletePayment (p0, p1);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='PaymentCompletionProvider']/method[@name='completePayment' and count(parameter)=2 and parameter[1][@type='com.stripe.android.PaymentSessionData'] and parameter[2][@type='com.stripe.android.PaymentResultListener']]"
        [Register ("completePayment", "(Lcom/stripe/android/PaymentSessionData;Lcom/stripe/android/PaymentResultListener;)V", "GetCompletePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_Handler")]
        public unsafe void CompletePayment (global::Com.Stripe.Android.PaymentSessionData p0, global::Com.Stripe.Android.IPaymentResultListener p1)
        {
            if (id_completePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_ == IntPtr.Zero)
                id_completePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_ = JNIEnv.GetMethodID (class_ref, "completePayment", "(Lcom/stripe/android/PaymentSessionData;Lcom/stripe/android/PaymentResultListener;)V");
            // Both arguments are Java objects passed by their existing handles, so unlike string
            // parameters nothing is created here or freed after the call.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_completePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_, __args);
        }

        /// <summary>
        /// Interface class used by Validate, resolved when the type is initialized.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/PaymentCompletionProvider");

        public static new global::Com.Stripe.Android.IPaymentCompletionProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IPaymentCompletionProvider> (handle, transfer);
        }

        /// <summary>
        /// Evaluated before the base constructor runs, so a handle to an object of another type
        /// fails with InvalidCastException and no peer is made.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.PaymentCompletionProvider"));
            return handle;
        }

        /// <summary>
        /// The zero check and reset prevent deleting the global reference twice on repeated Dispose
        /// calls.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IPaymentCompletionProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // Local class reference promoted to a global one for the life of the invoker, then
            // freed immediately.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
