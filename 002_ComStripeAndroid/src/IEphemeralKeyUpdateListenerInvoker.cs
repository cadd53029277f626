/*
 * Bridges a Java key-update listener and .NET in both directions for two callbacks: one carries a
 * new key string, the other a failure code with a message. Outbound calls resolve each method ID
 * once per instance on the runtime class pinned by the constructor. They then call the Java method
 * with stack-allocated arguments. Inbound, each handler returns a cached delegate to a static n_
 * callback, which converts the JNI pointers before calling the matching interface method. Validate
 * rejects handles of other types before construction, and Dispose frees the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyUpdateListener']"
    [global::Android.Runtime.Register ("com/stripe/android/EphemeralKeyUpdateListener", DoNotGenerateAcw=true)]
    internal partial class IEphemeralKeyUpdateListenerInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.IEphemeralKeyUpdateListener {

        /// <summary>
        /// Global reference to the wrapped listener's runtime class, owned by this instance until
        /// Dispose.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IEphemeralKeyUpdateListenerInvoker); }
        }

        /// <summary>
        /// Resolved lazily on this instance's runtime class, which is why it is per instance and
        /// not static.
        /// </summary>
        IntPtr id_onKeyUpdate_Ljava_lang_String_;

        /// <summary>
        /// Created once and kept statically, so repeated handler requests return the same delegate
        /// and it stays reachable for native callers.
        /// </summary>
        static Delegate cb_onKeyUpdate_Ljava_lang_String_;
        static Delegate GetOnKeyUpdate_Ljava_lang_String_Handler ()
        {
            if (cb_onKeyUpdate_Ljava_lang_String_ == null)
                cb_onKeyUpdate_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnKeyUpdate_Ljava_lang_String_);
            return cb_onKeyUpdate_Ljava_lang_String_;
        }

        /// <summary>
        /// The listener and the string both stay owned by the JNI call; the string is copied into a
        /// managed string before the listener runs.
        /// </summary>
        static void n_OnKeyUpdate_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Stripe.Android.IEphemeralKeyUpdateListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IEphemeralKeyUpdateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnKeyUpdate (p0);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyUpdateListener']/method[@name='onKeyUpdate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("onKeyUpdate", "(Ljava/lang/String;)V", "GetOnKeyUpdate_Ljava_lang_String_Handler")]
        public unsafe void OnKeyUpdate (string p0)
        {
            if (id_onKeyUpdate_Ljava_lang_String_ == IntPtr.Zero)
                id_onKeyUpdate_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onKeyUpdate", "(Ljava/lang/String;)V");
            // Local reference for the key string, deleted right after the Java call returns.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_p0);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onKeyUpdate_Ljava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        /// <summary>
        /// Cached separately from the onKeyUpdate ID, since each method has its own JNI method ID.
        /// </summary>
        IntPtr id_onKeyUpdateFailure_ILjava_lang_String_;

        static Delegate cb_onKeyUpdateFailure_ILjava_lang_String_;
        static Delegate GetOnKeyUpdateFailure_ILjava_lang_String_Handler ()
        {
            if (cb_onKeyUpdateFailure_ILjava_lang_String_ == null)
                cb_onKeyUpdateFailure_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnKeyUpdateFailure_ILjava_lang_String_);
            return cb_onKeyUpdateFailure_ILjava_lang_String_;
        }

        /// <summary>
        /// The failure code arrives as a plain int, so only the message needs converting to a
        /// managed string.
        /// </summary>
        static void n_OnKeyUpdateFailure_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            global::Com.Stripe.Android.IEphemeralKeyUpdateListener __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IEphemeralKeyUpdateListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.OnKeyUpdateFailure (p0, p1);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyUpdateListener']/method[@name='onKeyUpdateFailure' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
        [Register ("onKeyUpdateFailure", "(ILjava/lang/String;)V", "GetOnKeyUpdateFailure_ILjava_lang_String_Handler")]
        public unsafe void OnKeyUpdateFailure (int p0, string p1)
        {
            if (id_onKeyUpdateFailure_ILjava_lang_String_ == IntPtr.Zero)
                id_onKeyUpdateFailure_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onKeyUpdateFailure", "(ILjava/lang/String;)V");
            IntPtr native_p1 = JNIEnv.NewString (p1);
            JValue* __args = stackalloc JValue [2];
            // Slot order follows the signature (ILjava/lang/String;)V: the int code first, then
            // the message handle.
            __args [0] = new JValue (p0);
            __args [1] = new JValue (native_p1);
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_onKeyUpdateFailure_ILjava_lang_String_, __args);
            JNIEnv.DeleteLocalRef (native_p1);
        }

        /// <summary>
        /// Interface class that Validate checks handles against, looked up once at type
        /// initialization.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/EphemeralKeyUpdateListener");

        public static new global::Com.Stripe.Android.IEphemeralKeyUpdateListener GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IEphemeralKeyUpdateListener> (handle, transfer);
        }

        /// <summary>
        /// Runs inside the base-constructor call; an object that is not a key-update listener
        /// causes InvalidCastException carrying its Java class name.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.EphemeralKeyUpdateListener"));
            return handle;
        }

        /// <summary>
        /// Deleting the global reference and then zeroing it makes a second Dispose a no-op for
        /// this field; base disposal runs last.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IEphemeralKeyUpdateListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // The runtime class arrives as a local reference; it is promoted to a global one that
            // lives until Dispose, and the local copy is freed.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
