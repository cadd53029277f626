/*
 * Bridges a Java card-input listener and .NET for five notifications: four field-completion events
 * without arguments and one focus change that carries a field name string. Outbound, each method
 * looks up its ID once per instance on the listener's runtime class, pinned as a global reference
 * by the constructor, and calls it through JNI. In the other direction, each handler returns a
 * cached delegate to a static n_ callback that resolves the managed listener and calls the
 * matching interface method. Validate screens handles at construction, and Dispose frees the class
 * reference.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android.View
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android.view']/interface[@name='CardInputListener']"
    [global::Android.Runtime.Register ("com/stripe/android/view/CardInputListener", DoNotGenerateAcw=true)]
    internal partial class ICardInputListenerInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.View.ICardInputListener {

        /// <summary>
        /// Global reference to the runtime class of the wrapped listener; the card widget calls it as fields complete.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ICardInputListenerInvoker); }
        }

        /// <summary>
        /// Created on first request and held statically so one delegate is reused and stays
        /// reachable while Java may call it.
        /// </summary>
        static Delegate cb_onCardComplete;
#pragma warning disable 0169
        static Delegate GetOnCardCompleteHandler ()
        {
            if (cb_onCardComplete == null)
                cb_onCardComplete = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnCardComplete);
            return cb_onCardComplete;
        }

        /// <summary>
        /// Resolves the managed listener without taking the reference, which belongs to the JNI
        /// call; the event has no arguments to convert.
        /// </summary>
        static void n_OnCardComplete (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Stripe.Android.View.ICardInputListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.ICardInputListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnCardComplete ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance ID, resolved on this object's runtime class on first call.
        /// </summary>
        IntPtr id_onCardComplete;
        public unsafe void OnCardComplete ()
        {
            if (id_onCardComplete == IntPtr.Zero)
                id_onCardComplete = JNIEnv.GetMethodID (class_ref, "onCardComplete", "()V");
            // The method takes no arguments, so the call overload without an argument array is
            // used.
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCardComplete);
        }

        /// <summary>
        /// Delegate cache for the CVC event, filled the same way as the card one.
        /// </summary>
        static Delegate cb_onCvcComplete;
#pragma warning disable 0169
        static Delegate GetOnCvcCompleteHandler ()
        {
            if (cb_onCvcComplete == null)
                cb_onCvcComplete = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnCvcComplete);
            return cb_onCvcComplete;
        }

        static void n_OnCvcComplete (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Stripe.Android.View.ICardInputListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.ICardInputListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnCvcComplete ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved lazily on the runtime class; each event has its own ID.
        /// </summary>
        IntPtr id_onCvcComplete;
        public unsafe void OnCvcComplete ()
        {
            if (id_onCvcComplete == IntPtr.Zero)
                id_onCvcComplete = JNIEnv.GetMethodID (class_ref, "onCvcComplete", "()V");
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onCvcComplete);
        }

        /// <summary>
        /// Delegate cache for the expiration event.
        /// </summary>
        static Delegate cb_onExpirationComplete;
#pragma warning disable 0169
        static Delegate GetOnExpirationCompleteHandler ()
        {
            if (cb_onExpirationComplete == null)
                cb_onExpirationComplete = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnExpirationComplete);
            return cb_onExpirationComplete;
        }

        static void n_OnExpirationComplete (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Stripe.Android.View.ICardInputListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.ICardInputListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnExpirationComplete ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Looked up on first call against this instance's runtime class.
        /// </summary>
        IntPtr id_onExpirationComplete;
        public unsafe void OnExpirationComplete ()
        {
            if (id_onExpirationComplete == IntPtr.Zero)
                id_onExpirationComplete = JNIEnv.GetMethodID (class_ref, "onExpirationComplete", "()V");
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onExpirationComplete);
        }

        /// <summary>
        /// Delegate cache for the focus-change event, the only one of the five that receives an
        /// argument.
        /// </summary>
        static Delegate cb_onFocusChange_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOnFocusChange_Ljava_lang_String_Handler ()
        {
            if (cb_onFocusChange_Ljava_lang_String_ == null)
                cb_onFocusChange_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnFocusChange_Ljava_lang_String_);
            return cb_onFocusChange_Ljava_lang_String_;
        }

        /// <summary>
        /// The field name is copied into a managed string while its reference stays with the JNI
        /// call, then passed to OnFocusChange.
        /// </summary>
        static void n_OnFocusChange_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Stripe.Android.View.ICardInputListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.ICardInputListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnFocusChange (p0);
        }
#pragma warning restore 0169

        IntPtr id_onFocusChange_Ljava_lang_String_;
        public unsafe void OnFocusChange (string p0)
        {
            if (id_onFocusChange_Ljava_lang_String_ == IntPtr.Zero)
                id_onFocusChange_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onFocusChange", "(Ljava/lang/String;)V");
            // Temporary local reference for the field name, deleted right after the Java call
            // returns.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onFocusChange_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        /// <summary>
        /// Delegate cache for the postal-code event.
        /// </summary>
        static Delegate cb_onPostalCodeComplete;
#pragma warning disable 0169
        static Delegate GetOnPostalCodeCompleteHandler ()
        {
            if (cb_onPostalCodeComplete == null)
                cb_onPostalCodeComplete = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnPostalCodeComplete);
            return cb_onPostalCodeComplete;
        }

        static void n_OnPostalCodeComplete (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Stripe.Android.View.ICardInputListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.ICardInputListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnPostalCodeComplete ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved on first call against the runtime class, like the other four IDs.
        /// </summary>
        IntPtr id_onPostalCodeComplete;
        public unsafe void OnPostalCodeComplete ()
        {
            if (id_onPostalCodeComplete == IntPtr.Zero)
                id_onPostalCodeComplete = JNIEnv.GetMethodID (class_ref, "onPostalCodeComplete", "()V");
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onPostalCodeComplete);
        }

        /// <summary>
        /// Interface class that Validate tests against, resolved once at type initialization.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/view/CardInputListener");

        public static new global::Com.Stripe.Android.View.ICardInputListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.View.ICardInputListener> (handle, transfer);
        }

        /// <summary>
        /// Runs as the base-constructor argument, so an object that is not a card-input listener
        /// throws InvalidCastException naming its Java class before any peer exists.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.view.CardInputListener"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Guarded and zeroed so a second Dispose does not delete the global reference again;
            // base disposal runs last.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ICardInputListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // Promotes the local class reference to a global one that lasts until Dispose, then
            // frees the local copy.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
