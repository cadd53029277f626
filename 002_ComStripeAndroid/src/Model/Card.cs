using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model {

	/// <summary>
	/// A card as typed into a card widget; only the last four digits of its number are exposed.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Card']"
	[global::Android.Runtime.Register ("com/stripe/android/model/Card", DoNotGenerateAcw=true)]
	public class Card : global::Java.Lang.Object {

		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The Java class is looked up once and cached in java_class_handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/model/Card", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Card); }
		}

		/// <summary>
		/// Wraps an existing Java card; transfer says whether this wrapper takes over the
		/// reference.
		/// </summary>
		protected Card (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getAddressZip;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built once and reused for every call Java makes into a managed override
		/// of AddressZip.
		/// </summary>
		static Delegate GetGetAddressZipHandler ()
		{
			if (cb_getAddressZip == null)
				cb_getAddressZip = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAddressZip);
			return cb_getAddressZip;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides AddressZip. The string goes back as a
		/// new local reference.
		/// </summary>
		static IntPtr n_GetAddressZip (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Card __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AddressZip);
		}
#pragma warning restore 0169

		static IntPtr id_getAddressZip;
		public virtual unsafe string AddressZip {
			[Register ("getAddressZip", "()Ljava/lang/String;", "GetGetAddressZipHandler")]
			get {
				if (id_getAddressZip == IntPtr.Zero)
					id_getAddressZip = JNIEnv.GetMethodID (class_ref, "getAddressZip", "()Ljava/lang/String;");
				// The exact type uses the cached ID and a virtual call. A subclass calls this
				// class's method nonvirtually, looking the ID up each time, so an override does
				// not recurse.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAddressZip), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAddressZip", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getBrand;
#pragma warning disable 0169
		static Delegate GetGetBrandHandler ()
		{
			if (cb_getBrand == null)
				cb_getBrand = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBrand);
			return cb_getBrand;
		}

		static IntPtr n_GetBrand (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Card __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Brand);
		}
#pragma warning restore 0169

		static IntPtr id_getBrand;
		/// <summary>
		/// Each access reads through the Java getter; nothing is cached on the managed side beyond
		/// the method ID.
		/// </summary>
		public virtual unsafe string Brand {
			[Register ("getBrand", "()Ljava/lang/String;", "GetGetBrandHandler")]
			get {
				if (id_getBrand == IntPtr.Zero)
					id_getBrand = JNIEnv.GetMethodID (class_ref, "getBrand", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getBrand), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBrand", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getExpMonth;
#pragma warning disable 0169
		static Delegate GetGetExpMonthHandler ()
		{
			if (cb_getExpMonth == null)
				cb_getExpMonth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExpMonth);
			return cb_getExpMonth;
		}

		static IntPtr n_GetExpMonth (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Card __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The boxed Integer goes back to Java as a local handle, and a null month stays null.
			return JNIEnv.ToLocalJniHandle (__this.ExpMonth);
		}
#pragma warning restore 0169

		static IntPtr id_getExpMonth;
		/// <summary>
		/// This is a boxed Java Integer rather than int, so the getter can return null for a card
		/// without an expiry month.
		/// </summary>
		public virtual unsafe global::Java.Lang.Integer ExpMonth {
			[Register ("getExpMonth", "()Ljava/lang/Integer;", "GetGetExpMonthHandler")]
			get {
				if (id_getExpMonth == IntPtr.Zero)
					id_getExpMonth = JNIEnv.GetMethodID (class_ref, "getExpMonth", "()Ljava/lang/Integer;");
				// The Integer wrapper takes over the returned local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod (Handle, id_getExpMonth), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExpMonth", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getExpYear;
#pragma warning disable 0169
		static Delegate GetGetExpYearHandler ()
		{
			if (cb_getExpYear == null)
				cb_getExpYear = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetExpYear);
			return cb_getExpYear;
		}

		static IntPtr n_GetExpYear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Card __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ExpYear);
		}
#pragma warning restore 0169

		static IntPtr id_getExpYear;
		/// <summary>
		/// Boxed like ExpMonth, so callers must allow for a null year.
		/// </summary>
		public virtual unsafe global::Java.Lang.Integer ExpYear {
			[Register ("getExpYear", "()Ljava/lang/Integer;", "GetGetExpYearHandler")]
			get {
				if (id_getExpYear == IntPtr.Zero)
					id_getExpYear = JNIEnv.GetMethodID (class_ref, "getExpYear", "()Ljava/lang/Integer;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod (Handle, id_getExpYear), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getExpYear", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getLast4;
#pragma warning disable 0169
		static Delegate GetGetLast4Handler ()
		{
			if (cb_getLast4 == null)
				cb_getLast4 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLast4);
			return cb_getLast4;
		}

		static IntPtr n_GetLast4 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Card __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Last4);
		}
#pragma warning restore 0169

		static IntPtr id_getLast4;
		/// <summary>
		/// Same lookup as AddressZip: cached ID for the exact type, nonvirtual call from
		/// subclasses.
		/// </summary>
		public virtual unsafe string Last4 {
			[Register ("getLast4", "()Ljava/lang/String;", "GetGetLast4Handler")]
			get {
				if (id_getLast4 == IntPtr.Zero)
					id_getLast4 = JNIEnv.GetMethodID (class_ref, "getLast4", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getLast4), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLast4", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
