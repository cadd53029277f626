/*
 * Turns Java EphemeralKeyUpdateListener callbacks into .NET events: each Java call to OnKeyUpdate
 * or OnKeyUpdateFailure packs its arguments into an EventArgs object and invokes the matching
 * delegate field with the stored sender. __IsEmpty reports when neither delegate has any
 * subscriber.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Stripe.Android {


    // Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyUpdateListener']"
    [Register ("mono/com/stripe/android/EphemeralKeyUpdateListenerImplementor")]
    internal sealed partial class IEphemeralKeyUpdateListenerImplementor : global::Java.Lang.Object, global::Com.Stripe.Android.IEphemeralKeyUpdateListener {

        object sender;

        public IEphemeralKeyUpdateListenerImplementor (object sender) : 
                base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/stripe/android/EphemeralKeyUpdateListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
        {
            // The Java peer is made in two steps: StartCreateInstance builds it through the "()V"
            // no-argument signature, the base takes the local reference, then FinishCreateInstance
            // completes it on Handle.
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }
#pragma warning disable 0649
        public global::System.EventHandler<Com.Stripe.Android.KeyUpdateEventArgs> OnKeyUpdateHandler;
#pragma warning restore 0649

        public void OnKeyUpdate (string p0)
        {
            // Reading the delegate into a local first means a handler removed between the null
            // check and the call cannot cause a null invocation.
            global::System.EventHandler<Com.Stripe.Android.KeyUpdateEventArgs> __h = OnKeyUpdateHandler;
            if (__h != null)
                __h (sender, new Com.Stripe.Android.KeyUpdateEventArgs (p0));
        }

        internal static bool __IsEmpty (IEphemeralKeyUpdateListenerImplementor value)
        {
            // True only when both callbacks have no handler attached.
            return value.OnKeyUpdateHandler == null && value.OnKeyUpdateFailureHandler == null;
        }
#pragma warning disable 0649
        public global::System.EventHandler<Com.Stripe.Android.KeyUpdateFailureEventArgs> OnKeyUpdateFailureHandler;
#pragma warning restore 0649

        public void OnKeyUpdateFailure (int p0, string p1)
        {
            global::System.EventHandler<Com.Stripe.Android.KeyUpdateFailureEventArgs> __h = OnKeyUpdateFailureHandler;
            if (__h != null)
                __h (sender, new Com.Stripe.Android.KeyUpdateFailureEventArgs (p0, p1));
        }

	}
}
