/*
 * Lets .NET read the Id of a Java object implementing the payment-source interface, and lets Java
 * read Id from a managed implementation. Reading Id resolves the getter's method ID once per
 * instance on the runtime class pinned by the constructor. It then converts the returned Java
 * string. In the other direction, a cached delegate routes Java's getId calls to a static n_
 * callback that returns the managed Id as a new Java string. Dispose releases the pinned class
 * reference.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android.model']/interface[@name='StripePaymentSource']"
    [global::Android.Runtime.Register ("com/stripe/android/model/StripePaymentSource", DoNotGenerateAcw=true)]
    internal partial class IStripePaymentSourceInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.Model.IStripePaymentSource {

        /// <summary>
        /// Global reference to the runtime class of the wrapped payment source (a token, a source or a card).
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IStripePaymentSourceInvoker); }
        }

        /// <summary>
        /// Delegate built on first request and held statically, so one instance is reused and stays
        /// reachable for native callers.
        /// </summary>
        static Delegate cb_getId;
#pragma warning disable 0169
        static Delegate GetGetIdHandler ()
        {
            if (cb_getId == null)
                cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
            return cb_getId;
        }

        /// <summary>
        /// Returns a new local string reference, which the JVM releases once the native call
        /// returns to Java.
        /// </summary>
        static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Stripe.Android.Model.IStripePaymentSource __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.IStripePaymentSource> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Id);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on this instance's runtime class on first read, hence not static.
        /// </summary>
        IntPtr id_getId;
        public unsafe string Id {
            get {
                if (id_getId == IntPtr.Zero)
                    id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
                // GetString takes over the returned local reference and deletes it after copying,
                // so repeated reads do not accumulate references.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Interface class that Validate checks handles against, resolved at type initialization.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/model/StripePaymentSource");

        public static new global::Com.Stripe.Android.Model.IStripePaymentSource GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.IStripePaymentSource> (handle, transfer);
        }

        /// <summary>
        /// Evaluated before the base constructor, so an object that is not a payment source throws
        /// InvalidCastException with its Java class name and no peer is made.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.model.StripePaymentSource"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The zero check and reset stop a repeated Dispose from deleting the global reference
            // twice.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IStripePaymentSourceInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The class comes back as a local reference; a global copy lasts until Dispose and the
            // local one is freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
