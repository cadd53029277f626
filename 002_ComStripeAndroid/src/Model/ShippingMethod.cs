using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model {

	/// <summary>
	/// A way to ship an order and what it costs, in the currency's smallest unit.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.model']/class[@name='ShippingMethod']"
	[global::Android.Runtime.Register ("com/stripe/android/model/ShippingMethod", DoNotGenerateAcw=true)]
	public class ShippingMethod : global::Java.Lang.Object {

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/model/ShippingMethod", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ShippingMethod); }
		}

		protected ShippingMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the (String, String, long, String) constructor; zero until the first direct
		/// construction.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_JLjava_lang_String_;
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;JLjava/lang/String;)V", "")]
		public unsafe ShippingMethod (string label, string identifier, long amount, string currencyCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once when the runtime activates this peer for a Java object that already
			// exists.
			if (Handle != IntPtr.Zero)
				return;

			// Only the three strings need local references; amount travels as a plain 64-bit
			// value.
			IntPtr native_label = JNIEnv.NewString (label);
			IntPtr native_identifier = JNIEnv.NewString (identifier);
			IntPtr native_currencyCode = JNIEnv.NewString (currencyCode);
			try {
				// Four slots in signature order: label, identifier, amount, currency code. The
				// amount is passed as the long J slot, so its full 64-bit range reaches Java
				// unchanged.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_label);
				__args [1] = new JValue (native_identifier);
				__args [2] = new JValue (amount);
				__args [3] = new JValue (native_currencyCode);
				// Subclasses are created through their own Java class by runtime type, and the
				// cached ID below is not used.
				if (GetType () != typeof (ShippingMethod)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;JLjava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// The Java constructor runs after the handle is bound, so overrides called
					// during construction reach this managed object.
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;JLjava/lang/String;)V", __args);
					return;
				}

				// The constructor ID is cached only for instances whose exact type is
				// ShippingMethod.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_JLjava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_JLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;JLjava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_JLjava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_JLjava_lang_String_, __args);
			} finally {
				// Released in finally even if creation throws. amount needs no cleanup.
				JNIEnv.DeleteLocalRef (native_label);
				JNIEnv.DeleteLocalRef (native_identifier);
				JNIEnv.DeleteLocalRef (native_currencyCode);
			}
		}

		static Delegate cb_getAmount;
#pragma warning disable 0169
		static Delegate GetGetAmountHandler ()
		{
			// The delegate returns long, matching the J return of getAmount.
			if (cb_getAmount == null)
				cb_getAmount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetAmount);
			return cb_getAmount;
		}

		static long n_GetAmount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.ShippingMethod __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A primitive goes back as it is, with no reference to create or free.
			return __this.Amount;
		}
#pragma warning restore 0169

		static IntPtr id_getAmount;
		public virtual unsafe long Amount {
			[Register ("getAmount", "()J", "GetGetAmountHandler")]
			get {
				if (id_getAmount == IntPtr.Zero)
					id_getAmount = JNIEnv.GetMethodID (class_ref, "getAmount", "()J");
				// CallLongMethod yields the value directly, so unlike the string getters there is
				// no local reference to transfer.
				if (GetType () == ThresholdType)
					return JNIEnv.CallLongMethod (Handle, id_getAmount);
				else
					return JNIEnv.CallNonvirtualLongMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAmount", "()J"));
			}
		}

		static Delegate cb_getCurrency;
#pragma warning disable 0169
		static Delegate GetGetCurrencyHandler ()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrency);
			return cb_getCurrency;
		}

		static IntPtr n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.ShippingMethod __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Currency);
		}
#pragma warning restore 0169

		static IntPtr id_getCurrency;
		public virtual unsafe string Currency {
			[Register ("getCurrency", "()Ljava/lang/String;", "GetGetCurrencyHandler")]
			get {
				if (id_getCurrency == IntPtr.Zero)
					id_getCurrency = JNIEnv.GetMethodID (class_ref, "getCurrency", "()Ljava/lang/String;");
				// Subclasses take the non-virtual path, where the method ID is looked up again on
				// each call.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCurrency), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrency", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getIdentifier;
#pragma warning disable 0169
		static Delegate GetGetIdentifierHandler ()
		{
			if (cb_getIdentifier == null)
				cb_getIdentifier = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetIdentifier);
			return cb_getIdentifier;
		}

		static IntPtr n_GetIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.ShippingMethod __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Identifier);
		}
#pragma warning restore 0169

		static IntPtr id_getIdentifier;
		public virtual unsafe string Identifier {
			[Register ("getIdentifier", "()Ljava/lang/String;", "GetGetIdentifierHandler")]
			get {
				if (id_getIdentifier == IntPtr.Zero)
					id_getIdentifier = JNIEnv.GetMethodID (class_ref, "getIdentifier", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString release the returned local reference after
				// copying the string.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getIdentifier), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getIdentifier", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getLabel;
#pragma warning disable 0169
		static Delegate GetGetLabelHandler ()
		{
			if (cb_getLabel == null)
				cb_getLabel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLabel);
			return cb_getLabel;
		}

		static IntPtr n_GetLabel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.ShippingMethod __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Label);
		}
#pragma warning restore 0169

		static IntPtr id_getLabel;
		public virtual unsafe string Label {
			[Register ("getLabel", "()Ljava/lang/String;", "GetGetLabelHandler")]
			get {
				if (id_getLabel == IntPtr.Zero)
					id_getLabel = JNIEnv.GetMethodID (class_ref, "getLabel", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getLabel), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLabel", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
