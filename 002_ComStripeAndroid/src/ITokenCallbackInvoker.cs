/*
 * Forwards the two outcomes of a token request, an error or a Token, between Java and .NET.
 * Outbound calls resolve method IDs once per instance on the callback's runtime class, held as a
 * global reference from construction, and pass the argument by its handle. Inbound calls from Java
 * reach static n_ callbacks through cached delegates; each callback converts the pointers to
 * managed objects and calls OnError or OnSuccess on the managed callback. Validate checks the
 * handle before construction, and Dispose frees the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='TokenCallback']"
    [global::Android.Runtime.Register ("com/stripe/android/TokenCallback", DoNotGenerateAcw=true)]
    internal partial class ITokenCallbackInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.ITokenCallback {

        /// <summary>
        /// Global reference to the runtime class of the wrapped callback. Released in Dispose.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ITokenCallbackInvoker); }
        }

        /// <summary>
        /// Delegate built once on first request; keeping it static reuses it and keeps it reachable
        /// for native callers.
        /// </summary>
        static Delegate cb_onError_Ljava_lang_Exception_;
#pragma warning disable 0169
        static Delegate GetOnError_Ljava_lang_Exception_Handler ()
        {
            if (cb_onError_Ljava_lang_Exception_ == null)
                cb_onError_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Ljava_lang_Exception_);
            return cb_onError_Ljava_lang_Exception_;
        }

        /// <summary>
        /// The callback and the exception are resolved with DoNotTransfer, since their references
        /// stay owned by the JNI call.
        /// </summary>
        static void n_OnError_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Stripe.Android.ITokenCallback __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.ITokenCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Lang.Exception p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnError (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Looked up on this instance's runtime class on first call, hence an instance field.
        /// </summary>
        IntPtr id_onError_Ljava_lang_Exception_;
        public unsafe void OnError (global::Java.Lang.Exception p0)
        {
            if (id_onError_Ljava_lang_Exception_ == IntPtr.Zero)
                id_onError_Ljava_lang_Exception_ = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/Exception;)V");
            // One slot holding the exception's existing handle; nothing needs freeing afterwards.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onError_Ljava_lang_Exception_, __args);
        }

        /// <summary>
        /// Delegate cache for the success path, independent of the error one.
        /// </summary>
        static Delegate cb_onSuccess_Lcom_stripe_android_model_Token_;
#pragma warning disable 0169
        static Delegate GetOnSuccess_Lcom_stripe_android_model_Token_Handler ()
        {
            if (cb_onSuccess_Lcom_stripe_android_model_Token_ == null)
                cb_onSuccess_Lcom_stripe_android_model_Token_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnSuccess_Lcom_stripe_android_model_Token_);
            return cb_onSuccess_Lcom_stripe_android_model_Token_;
        }

        /// <summary>
        /// Resolves the Token pointer to its managed binding without owning it, then calls
        /// OnSuccess.
        /// </summary>
        static void n_OnSuccess_Lcom_stripe_android_model_Token_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Stripe.Android.ITokenCallback __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.ITokenCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Stripe.Android.Model.Token p0 = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnSuccess (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Resolved lazily on the runtime class, separately from the onError ID.
        /// </summary>
        IntPtr id_onSuccess_Lcom_stripe_android_model_Token_;
        public unsafe void OnSuccess (global::Com.Stripe.Android.Model.Token p0)
        {
            if (id_onSuccess_Lcom_stripe_android_model_Token_ == IntPtr.Zero)
                id_onSuccess_Lcom_stripe_android_model_Token_ = JNIEnv.GetMethodID (class_ref, "onSuccess", "(Lcom/stripe/android/model/Token;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onSuccess_Lcom_stripe_android_model_Token_, __args);
        }

        /// <summary>
        /// Interface class tested by Validate, resolved once at type initialization.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/TokenCallback");

        public static new global::Com.Stripe.Android.ITokenCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.ITokenCallback> (handle, transfer);
        }

        /// <summary>
        /// Runs as the base-constructor argument; a handle to anything that is not a token callback
        /// throws InvalidCastException before a peer is built.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.TokenCallback"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Zeroing after the delete makes a repeated Dispose skip it; the base class is
            // disposed last.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ITokenCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // Promotes the local class reference to a global one kept until Dispose, then frees
            // the local reference.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
