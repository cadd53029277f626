/*
 * Lets .NET call a Java object that implements the ephemeral-key provider interface, and lets Java
 * call a managed implementation of it. Outbound, the constructor checks the handle against the
 * interface class and pins the object's runtime class in a global reference. CreateEphemeralKey
 * then looks up its method ID on that class once per instance and calls through JNI. Inbound, the
 * handler method supplies a cached delegate to the static n_ callback, which turns raw pointers
 * into managed objects and calls the interface method. Dispose releases the global class
 * reference.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android
{
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyProvider']"
    [global::Android.Runtime.Register ("com/stripe/android/EphemeralKeyProvider", DoNotGenerateAcw=true)]
    internal partial class IEphemeralKeyProviderInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.IEphemeralKeyProvider {

        /// <summary>
        /// Global reference to the wrapped object's own runtime class; set in the constructor, used
        /// for method lookups and released in Dispose.
        /// </summary>
        IntPtr class_ref;

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IEphemeralKeyProviderInvoker); }
        }

        /// <summary>
        /// An instance field, not static, because it is resolved on this object's runtime class,
        /// which can differ between wrapped objects.
        /// </summary>
        IntPtr id_createEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_;

        /// <summary>
        /// Built on first request and held statically, so the same delegate is reused and stays
        /// reachable while Java may call it.
        /// </summary>
        static Delegate cb_createEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_;
        static Delegate GetCreateEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_Handler ()
        {
            if (cb_createEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_ == null)
                cb_createEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_);
            return cb_createEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_;
        }

        /// <summary>
        /// Java calls this with raw pointers. It resolves the managed provider, the string and the
        /// listener without taking their references, which stay with the JNI call, then calls
        /// CreateEphemeralKey.
        /// </summary>
        static void n_CreateEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Stripe.Android.IEphemeralKeyProvider __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IEphemeralKeyProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            global::Com.Stripe.Android.IEphemeralKeyUpdateListener p1 = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IEphemeralKeyUpdateListener> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.CreateEphemeralKey (p0, p1);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyProvider']/method[@name='createEphemeralKey' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.stripe.android.EphemeralKeyUpdateListener']]"
        [Register ("createEphemeralKey", "(Ljava/lang/String;Lcom/stripe/android/EphemeralKeyUpdateListener;)V", "GetCreateEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_Handler")]
        public unsafe void CreateEphemeralKey (string p0, global::Com.Stripe.Android.IEphemeralKeyUpdateListener p1)
        {
            if (id_createEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_ == IntPtr.Zero)
                id_createEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_ = JNIEnv.GetMethodID (class_ref, "createEphemeralKey", "(Ljava/lang/String;Lcom/stripe/android/EphemeralKeyUpdateListener;)V");
            // Only the string needs a new local reference, deleted once the call returns; the
            // listener is passed by its existing handle.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (native_p0);
            __args [1] = new JValue (p1);
            // The call uses the Java.Lang.Object handle so it reaches the wrapped Java object
            // itself.
            JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_createEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_, __args);
            JNIEnv.DeleteLocalRef (native_p0);
        }

        /// <summary>
        /// Interface class that Validate tests handles against, resolved once when the type is
        /// first initialized.
        /// </summary>
        static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/EphemeralKeyProvider");

        public static new global::Com.Stripe.Android.IEphemeralKeyProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.IEphemeralKeyProvider> (handle, transfer);
        }

        /// <summary>
        /// Runs as the base-constructor argument, so an object that does not implement the
        /// interface throws InvalidCastException, naming its Java class, before any peer is built.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.EphemeralKeyProvider"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // The zero check and the reset below make a repeated Dispose skip the delete; the base
            // class is disposed last.
            if (this.class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public IEphemeralKeyProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference; a global copy is kept so it stays valid
            // beyond this native frame, and the local one is freed at once.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            this.class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

    }
}
