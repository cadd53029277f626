using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model {

	/// <summary>
	/// Where an order ships to: the recipient's name, phone and postal address.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.model']/class[@name='ShippingInformation']"
	[global::Android.Runtime.Register ("com/stripe/android/model/ShippingInformation", DoNotGenerateAcw=true)]
	public class ShippingInformation : global::Java.Lang.Object {

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The class reference is looked up once and cached in java_class_handle.
				return JNIEnv.FindClass ("com/stripe/android/model/ShippingInformation", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ShippingInformation); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance.
		/// </summary>
		protected ShippingInformation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Creates a new Java ShippingInformation. The base call starts with no handle, and one is
		/// set below.
		/// </summary>
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe ShippingInformation (string name, string phone, string address) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when Java created the object first and the runtime is
			// building the managed peer. A second Java instance must not be made, so it returns.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference. The finally block deletes all three, also
			// when creation throws.
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_phone = JNIEnv.NewString (phone);
			IntPtr native_address = JNIEnv.NewString (address);
			try {
				// The argument order must match the signature: name, phone, address.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_name);
				__args [1] = new JValue (native_phone);
				__args [2] = new JValue (native_address);
				// A managed subclass has its own Java class, so creation goes by the runtime type
				// and the signature string instead of this class's cached constructor ID.
				if (GetType () != typeof (ShippingInformation)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs only after SetHandle, so callbacks made during
					// construction can find the managed peer.
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
					return;
				}

				// The constructor ID is cached after the first direct construction.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_phone);
				JNIEnv.DeleteLocalRef (native_address);
			}
		}

		static Delegate cb_getAddress;
#pragma warning disable 0169
		static Delegate GetGetAddressHandler ()
		{
			if (cb_getAddress == null)
				cb_getAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAddress);
			return cb_getAddress;
		}

		static IntPtr n_GetAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.ShippingInformation __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Address);
		}
#pragma warning restore 0169

		static IntPtr id_getAddress;
		public virtual unsafe string Address {
			[Register ("getAddress", "()Ljava/lang/String;", "GetGetAddressHandler")]
			get {
				if (id_getAddress == IntPtr.Zero)
					id_getAddress = JNIEnv.GetMethodID (class_ref, "getAddress", "()Ljava/lang/String;");
				// A non-virtual call is used for subclasses so an overriding Address cannot
				// recurse through Java back into itself.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAddress), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAddress", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getName;
#pragma warning disable 0169
		static Delegate GetGetNameHandler ()
		{
			if (cb_getName == null)
				cb_getName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetName);
			return cb_getName;
		}

		static IntPtr n_GetName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.ShippingInformation __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Name);
		}
#pragma warning restore 0169

		static IntPtr id_getName;
		public virtual unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler")]
			get {
				if (id_getName == IntPtr.Zero)
					id_getName = JNIEnv.GetMethodID (class_ref, "getName", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getName), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getPhone;
#pragma warning disable 0169
		static Delegate GetGetPhoneHandler ()
		{
			if (cb_getPhone == null)
				cb_getPhone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPhone);
			return cb_getPhone;
		}

		static IntPtr n_GetPhone (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.ShippingInformation __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Phone);
		}
#pragma warning restore 0169

		static IntPtr id_getPhone;
		public virtual unsafe string Phone {
			[Register ("getPhone", "()Ljava/lang/String;", "GetGetPhoneHandler")]
			get {
				if (id_getPhone == IntPtr.Zero)
					id_getPhone = JNIEnv.GetMethodID (class_ref, "getPhone", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getPhone), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPhone", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
