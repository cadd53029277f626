/*
 * Wraps a Java BankAccount object so managed code can create one, read its string fields, change
 * its holder name and type, and get one from JSON, with each member calling through JNI the Java
 * method named in its Register attribute. All members share the class handle class_ref, which is
 * found on first use, and each caches its method ID in a field on first call. Managed strings
 * become Java local references that finally blocks free, and Java objects that come back are
 * wrapped with GetObject. Each virtual member has a static handler that gives Java a delegate for
 * calling back into managed code. A nested invoker wraps Java instances of the
 * BankAccount$BankAccountType annotation.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Org.Json;

namespace Com.Stripe.Android.Model {
	[Register("com/stripe/android/model/BankAccount", DoNotGenerateAcw=true)]
	public partial class BankAccount : Java.Lang.Object {


		/// <summary>
		/// One of the two values that the StringDef attributes on AccountHolderType,
		/// SetAccountHolderType, AsBankAccountType and the eight-argument constructor list as
		/// expected holder types; Register ties it to the Java field TYPE_COMPANY.
		/// </summary>
		[Register ("TYPE_COMPANY")]
		public const string TypeCompany = "company";

		/// <summary>
		/// The second expected holder type value, tied to the Java field TYPE_INDIVIDUAL.
		/// </summary>
		[Register ("TYPE_INDIVIDUAL")]
		public const string TypeIndividual = "individual";
		/// <summary>
		/// Cache for the Java class reference; it stays zero until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID lookup and static call in BankAccount goes through this handle.
		/// FindClass gets the cache field by ref so it can store the lookup result there and return
		/// it on later reads.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/model/BankAccount", ref java_class_handle);
			}
		}

		/// <summary>
		/// The getters and setters call nonvirtually against this class when the instance is a
		/// managed subclass of BankAccount.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Each member compares this with GetType(); when they are equal the instance is exactly
		/// BankAccount and an ordinary virtual JNI call is used.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BankAccount); }
		}

		/// <summary>
		/// Wraps an existing Java object reference, and transfer decides whether the wrapper takes
		/// ownership of it; GetObject uses this constructor to build wrappers for BankAccount
		/// objects returned from Java.
		/// </summary>
		protected BankAccount (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the four-string Java constructor, cached by the exact-type path the first
		/// time it runs.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Creates a new Java BankAccount from account number, country code, currency and routing
		/// number, passed to the Java constructor in that order.
		/// </summary>
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		unsafe public BankAccount (string accountNumber, string countryCode, string currency, string routingNumber) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this wrapper is already bound to a Java object, so no second
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			// The strings are converted before the try block so the finally block can release all
			// four local references on both the success and exception paths.
			IntPtr native_accountNumber = JNIEnv.NewString (accountNumber);
			IntPtr native_countryCode = JNIEnv.NewString (countryCode);
			IntPtr native_currency = JNIEnv.NewString (currency);
			IntPtr native_routingNumber = JNIEnv.NewString (routingNumber);
			try {
				// Four stack slots that match the (String, String, String, String) signature; JNI
				// passes them by position, so their order has to match the Java parameters.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_accountNumber);
				__args [1] = new JValue (native_countryCode);
				__args [2] = new JValue (native_currency);
				__args [3] = new JValue (native_routingNumber);
				// A managed subclass needs its own Java peer class, so the object is created from
				// GetType() and the signature string rather than from the cached BankAccount
				// constructor ID.
				if (GetType () != typeof (BankAccount)) {
					// StartCreateInstance allocates the Java object and SetHandle takes over its
					// local reference before FinishCreateInstance runs the constructor, so virtual
					// calls that the Java constructor makes can already find this managed object.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
					return;
				}

				// Exact-type path: the constructor ID is looked up once and reused for every later
				// instance.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				// Same start-then-finish order as the subclass path, but using the class handle
				// and cached method ID.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				// Deleting these local references only frees entries in the JNI local reference
				// table; the Java object keeps its own references to any strings it stored.
				JNIEnv.DeleteLocalRef (native_accountNumber);
				JNIEnv.DeleteLocalRef (native_countryCode);
				JNIEnv.DeleteLocalRef (native_currency);
				JNIEnv.DeleteLocalRef (native_routingNumber);
			}
		}

		/// <summary>
		/// Method ID of the eight-string Java constructor, cached on the first exact-type
		/// construction.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Creates a complete Java BankAccount from holder name, holder type, bank name, country
		/// code, currency, fingerprint, last four digits and routing number. StringDef marks the
		/// holder type as TypeCompany or TypeIndividual, but nothing here checks the value.
		/// </summary>
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		unsafe public BankAccount (string accountHolderName, [global::Android.Runtime.StringDef (Type="Com.Stripe.Android.Model.BankAccount", Fields=new string[] { "TypeCompany", "TypeIndividual" })] string accountHolderType, string bankName, string countryCode, string currency, string fingerprint, string last4, string routingNumber) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the four-argument constructor when a Java object is already
			// bound.
			if (Handle != IntPtr.Zero)
				return;

			// Eight Java string local references, all released in the finally block below.
			IntPtr native_accountHolderName = JNIEnv.NewString (accountHolderName);
			IntPtr native_accountHolderType = JNIEnv.NewString (accountHolderType);
			IntPtr native_bankName = JNIEnv.NewString (bankName);
			IntPtr native_countryCode = JNIEnv.NewString (countryCode);
			IntPtr native_currency = JNIEnv.NewString (currency);
			IntPtr native_fingerprint = JNIEnv.NewString (fingerprint);
			IntPtr native_last4 = JNIEnv.NewString (last4);
			IntPtr native_routingNumber = JNIEnv.NewString (routingNumber);
			try {
				// Eight slots filled in signature order: for example, slot 1 holds the holder type
				// and slot 7 the routing number, and swapping two of them would pass values to the
				// wrong Java parameters without any error.
				JValue* __args = stackalloc JValue [8];
				__args [0] = new JValue (native_accountHolderName);
				__args [1] = new JValue (native_accountHolderType);
				__args [2] = new JValue (native_bankName);
				__args [3] = new JValue (native_countryCode);
				__args [4] = new JValue (native_currency);
				__args [5] = new JValue (native_fingerprint);
				__args [6] = new JValue (native_last4);
				__args [7] = new JValue (native_routingNumber);
				// A subclass is created through its own Java peer class, in the same way as the
				// four-argument constructor.
				if (GetType () != typeof (BankAccount)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
					return;
				}

				// The constructor ID is looked up on first use and kept for later BankAccount
				// instances.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
			} finally {
				// Each of the eight local references is released whether the Java constructor
				// succeeded or threw.
				JNIEnv.DeleteLocalRef (native_accountHolderName);
				JNIEnv.DeleteLocalRef (native_accountHolderType);
				JNIEnv.DeleteLocalRef (native_bankName);
				JNIEnv.DeleteLocalRef (native_countryCode);
				JNIEnv.DeleteLocalRef (native_currency);
				JNIEnv.DeleteLocalRef (native_fingerprint);
				JNIEnv.DeleteLocalRef (native_last4);
				JNIEnv.DeleteLocalRef (native_routingNumber);
			}
		}

		/// <summary>
		/// Delegate handed to Java when it binds getAccountHolderName to managed code;
		/// GetGetAccountHolderNameHandler creates it once.
		/// </summary>
		static Delegate cb_getAccountHolderName;
		/// <summary>
		/// Method ID for the Java getter, filled on first read.
		/// </summary>
		static IntPtr id_getAccountHolderName;
#pragma warning disable 1591

		/// <summary>
		/// Reads the holder name from the Java object; TransferLocalRef lets GetString convert the
		/// returned local reference and then release it.
		/// </summary>
		public virtual unsafe string AccountHolderName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getAccountHolderName' and count(parameter)=0]"
			[Register ("getAccountHolderName", "()Ljava/lang/String;", "GetGetAccountHolderNameHandler")]
			get {
				if (id_getAccountHolderName == IntPtr.Zero)
					id_getAccountHolderName = JNIEnv.GetMethodID (class_ref, "getAccountHolderName", "()Ljava/lang/String;");
				// For an exact BankAccount a virtual call is used. For a subclass the call is
				// nonvirtual against ThresholdClass, so a managed override that calls base does
				// not go through Java back into itself.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAccountHolderName), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccountHolderName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Named by the Register attribute on the getter; returns the cached delegate that routes
		/// Java's getAccountHolderName to n_GetAccountHolderName.
		/// </summary>
		static Delegate GetGetAccountHolderNameHandler ()
		{
			if (cb_getAccountHolderName == null)
				cb_getAccountHolderName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAccountHolderName);
			return cb_getAccountHolderName;
		}

		/// <summary>
		/// Java-side entry point: it finds the managed wrapper without taking over the reference,
		/// reads the property (which a subclass may override), and returns a new Java string.
		/// </summary>
		static IntPtr n_GetAccountHolderName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AccountHolderName);
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for getAccountHolderType, built on demand by its handler.
		/// </summary>
		static Delegate cb_getAccountHolderType;
		/// <summary>
		/// Cached method ID for getAccountHolderType.
		/// </summary>
		static IntPtr id_getAccountHolderType;
#pragma warning disable 1591

		/// <summary>
		/// StringDef lists TypeCompany and TypeIndividual as the expected values, but whatever
		/// string Java returns is passed through unchecked.
		/// </summary>
		[global::Android.Runtime.StringDef (Type="Com.Stripe.Android.Model.BankAccount", Fields=new string[] { "TypeCompany", "TypeIndividual" })]
		public virtual unsafe string AccountHolderType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getAccountHolderType' and count(parameter)=0]"
			[Register ("getAccountHolderType", "()Ljava/lang/String;", "GetGetAccountHolderTypeHandler")]
			get {
				if (id_getAccountHolderType == IntPtr.Zero)
					id_getAccountHolderType = JNIEnv.GetMethodID (class_ref, "getAccountHolderType", "()Ljava/lang/String;");
				// Virtual call for the exact type, nonvirtual call for subclasses, as in
				// AccountHolderName.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAccountHolderType), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccountHolderType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Creates the delegate on the first request and returns the same delegate afterwards.
		/// </summary>
		static Delegate GetGetAccountHolderTypeHandler ()
		{
			if (cb_getAccountHolderType == null)
				cb_getAccountHolderType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAccountHolderType);
			return cb_getAccountHolderType;
		}

		/// <summary>
		/// Returns the managed property value to Java as a new string local reference.
		/// </summary>
		static IntPtr n_GetAccountHolderType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AccountHolderType);
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for getAccountNumber.
		/// </summary>
		static Delegate cb_getAccountNumber;
		/// <summary>
		/// Cached method ID for getAccountNumber.
		/// </summary>
		static IntPtr id_getAccountNumber;
#pragma warning disable 1591

		/// <summary>
		/// Forwards to the Java getAccountNumber and converts the result to a managed string.
		/// </summary>
		public virtual unsafe string AccountNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getAccountNumber' and count(parameter)=0]"
			[Register ("getAccountNumber", "()Ljava/lang/String;", "GetGetAccountNumberHandler")]
			get {
				if (id_getAccountNumber == IntPtr.Zero)
					id_getAccountNumber = JNIEnv.GetMethodID (class_ref, "getAccountNumber", "()Ljava/lang/String;");
				// Picks between a virtual and a nonvirtual call based on whether the instance is
				// exactly BankAccount.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAccountNumber), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAccountNumber", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily creates the delegate that Java binds to n_GetAccountNumber.
		/// </summary>
		static Delegate GetGetAccountNumberHandler ()
		{
			if (cb_getAccountNumber == null)
				cb_getAccountNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAccountNumber);
			return cb_getAccountNumber;
		}

		/// <summary>
		/// Java calls this to read AccountNumber from a possibly overriding managed object.
		/// </summary>
		static IntPtr n_GetAccountNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.AccountNumber);
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for getBankName.
		/// </summary>
		static Delegate cb_getBankName;
		/// <summary>
		/// Cached method ID for getBankName.
		/// </summary>
		static IntPtr id_getBankName;
#pragma warning disable 1591

		/// <summary>
		/// Forwards to the Java getBankName; a null Java result becomes a null managed string.
		/// </summary>
		public virtual unsafe string BankName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getBankName' and count(parameter)=0]"
			[Register ("getBankName", "()Ljava/lang/String;", "GetGetBankNameHandler")]
			get {
				if (id_getBankName == IntPtr.Zero)
					id_getBankName = JNIEnv.GetMethodID (class_ref, "getBankName", "()Ljava/lang/String;");
				// Same exact-type versus subclass dispatch as the other getters.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getBankName), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBankName", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the single cached delegate for getBankName callbacks.
		/// </summary>
		static Delegate GetGetBankNameHandler ()
		{
			if (cb_getBankName == null)
				cb_getBankName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBankName);
			return cb_getBankName;
		}

		/// <summary>
		/// Wraps the Java object, reads BankName and returns it as a Java string.
		/// </summary>
		static IntPtr n_GetBankName (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.BankName);
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for getCountryCode.
		/// </summary>
		static Delegate cb_getCountryCode;
		/// <summary>
		/// Cached method ID for getCountryCode.
		/// </summary>
		static IntPtr id_getCountryCode;
#pragma warning disable 1591

		/// <summary>
		/// Forwards to the Java getCountryCode.
		/// </summary>
		public virtual unsafe string CountryCode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getCountryCode' and count(parameter)=0]"
			[Register ("getCountryCode", "()Ljava/lang/String;", "GetGetCountryCodeHandler")]
			get {
				if (id_getCountryCode == IntPtr.Zero)
					id_getCountryCode = JNIEnv.GetMethodID (class_ref, "getCountryCode", "()Ljava/lang/String;");
				// A virtual call is used only when the instance is exactly BankAccount.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCountryCode), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCountryCode", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily creates the getCountryCode callback delegate.
		/// </summary>
		static Delegate GetGetCountryCodeHandler ()
		{
			if (cb_getCountryCode == null)
				cb_getCountryCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCountryCode);
			return cb_getCountryCode;
		}

		/// <summary>
		/// Java-side entry for CountryCode on a managed subclass.
		/// </summary>
		static IntPtr n_GetCountryCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.CountryCode);
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for getCurrency.
		/// </summary>
		static Delegate cb_getCurrency;
		/// <summary>
		/// Cached method ID for getCurrency.
		/// </summary>
		static IntPtr id_getCurrency;
#pragma warning disable 1591

		/// <summary>
		/// Forwards to the Java getCurrency.
		/// </summary>
		public virtual unsafe string Currency {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getCurrency' and count(parameter)=0]"
			[Register ("getCurrency", "()Ljava/lang/String;", "GetGetCurrencyHandler")]
			get {
				if (id_getCurrency == IntPtr.Zero)
					id_getCurrency = JNIEnv.GetMethodID (class_ref, "getCurrency", "()Ljava/lang/String;");
				// Same dispatch rule as the other getters.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCurrency), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrency", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily creates the getCurrency callback delegate.
		/// </summary>
		static Delegate GetGetCurrencyHandler ()
		{
			if (cb_getCurrency == null)
				cb_getCurrency = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrency);
			return cb_getCurrency;
		}

		/// <summary>
		/// Returns Currency to Java as a new string local reference.
		/// </summary>
		static IntPtr n_GetCurrency (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Currency);
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for getFingerprint.
		/// </summary>
		static Delegate cb_getFingerprint;
		/// <summary>
		/// Cached method ID for getFingerprint.
		/// </summary>
		static IntPtr id_getFingerprint;
#pragma warning disable 1591

		/// <summary>
		/// Forwards to the Java getFingerprint.
		/// </summary>
		public virtual unsafe string Fingerprint {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getFingerprint' and count(parameter)=0]"
			[Register ("getFingerprint", "()Ljava/lang/String;", "GetGetFingerprintHandler")]
			get {
				if (id_getFingerprint == IntPtr.Zero)
					id_getFingerprint = JNIEnv.GetMethodID (class_ref, "getFingerprint", "()Ljava/lang/String;");
				// Virtual call for the exact type, nonvirtual call against ThresholdClass
				// otherwise.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getFingerprint), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFingerprint", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily creates the getFingerprint callback delegate.
		/// </summary>
		static Delegate GetGetFingerprintHandler ()
		{
			if (cb_getFingerprint == null)
				cb_getFingerprint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFingerprint);
			return cb_getFingerprint;
		}

		/// <summary>
		/// Java-side entry for Fingerprint.
		/// </summary>
		static IntPtr n_GetFingerprint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Fingerprint);
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for getLast4.
		/// </summary>
		static Delegate cb_getLast4;
		/// <summary>
		/// Cached method ID for getLast4.
		/// </summary>
		static IntPtr id_getLast4;
#pragma warning disable 1591

		/// <summary>
		/// Forwards to the Java getLast4.
		/// </summary>
		public virtual unsafe string Last4 {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getLast4' and count(parameter)=0]"
			[Register ("getLast4", "()Ljava/lang/String;", "GetGetLast4Handler")]
			get {
				if (id_getLast4 == IntPtr.Zero)
					id_getLast4 = JNIEnv.GetMethodID (class_ref, "getLast4", "()Ljava/lang/String;");
				// Same dispatch rule as the other getters.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getLast4), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLast4", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily creates the getLast4 callback delegate.
		/// </summary>
		static Delegate GetGetLast4Handler ()
		{
			if (cb_getLast4 == null)
				cb_getLast4 = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLast4);
			return cb_getLast4;
		}

		/// <summary>
		/// Returns Last4 to Java as a new string local reference.
		/// </summary>
		static IntPtr n_GetLast4 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Last4);
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for getRoutingNumber.
		/// </summary>
		static Delegate cb_getRoutingNumber;
		/// <summary>
		/// Cached method ID for getRoutingNumber.
		/// </summary>
		static IntPtr id_getRoutingNumber;
#pragma warning disable 1591

		/// <summary>
		/// Forwards to the Java getRoutingNumber.
		/// </summary>
		public virtual unsafe string RoutingNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='getRoutingNumber' and count(parameter)=0]"
			[Register ("getRoutingNumber", "()Ljava/lang/String;", "GetGetRoutingNumberHandler")]
			get {
				if (id_getRoutingNumber == IntPtr.Zero)
					id_getRoutingNumber = JNIEnv.GetMethodID (class_ref, "getRoutingNumber", "()Ljava/lang/String;");
				// Virtual call for the exact type, nonvirtual call for subclasses.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getRoutingNumber), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRoutingNumber", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily creates the getRoutingNumber callback delegate.
		/// </summary>
		static Delegate GetGetRoutingNumberHandler ()
		{
			if (cb_getRoutingNumber == null)
				cb_getRoutingNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRoutingNumber);
			return cb_getRoutingNumber;
		}

		/// <summary>
		/// Java-side entry for RoutingNumber.
		/// </summary>
		static IntPtr n_GetRoutingNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.RoutingNumber);
		}
#pragma warning restore 1591

		/// <summary>
		/// Static method ID for asBankAccountType, cached on the first call.
		/// </summary>
		static IntPtr id_asBankAccountType_Ljava_lang_String_;
		/// <summary>
		/// Passes possibleAccountType to the static Java asBankAccountType and returns its string
		/// result; the Java side decides what comes back for input that matches neither constant.
		/// </summary>
		[Register ("asBankAccountType", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		[return: global::Android.Runtime.StringDef (Type="Com.Stripe.Android.Model.BankAccount", Fields=new string[] { "TypeCompany", "TypeIndividual" })]
		unsafe public static string AsBankAccountType (string possibleAccountType)
		{
			if (id_asBankAccountType_Ljava_lang_String_ == IntPtr.Zero)
				id_asBankAccountType_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "asBankAccountType", "(Ljava/lang/String;)Ljava/lang/String;");
			// The argument becomes a local reference that the finally block frees even if the Java
			// call throws.
			IntPtr native_possibleAccountType = JNIEnv.NewString (possibleAccountType);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_possibleAccountType);
				// The result is converted to a managed string, and TransferLocalRef releases the
				// returned reference.
				string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_asBankAccountType_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_possibleAccountType);
			}
		}

		/// <summary>
		/// Static method ID for fromJson, cached on the first call.
		/// </summary>
		static IntPtr id_fromJson_Lorg_json_JSONObject_;
		/// <summary>
		/// Passes an org.json JSONObject to the static Java fromJson and wraps the BankAccount it
		/// returns; a zero result comes back as null.
		/// </summary>
		[Register ("fromJson", "(Lorg/json/JSONObject;)Lcom/stripe/android/model/BankAccount;", "")]
		unsafe public static global::Com.Stripe.Android.Model.BankAccount FromJson (global::Org.Json.JSONObject jsonObject)
		{
			if (id_fromJson_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_fromJson_Lorg_json_JSONObject_ = JNIEnv.GetStaticMethodID (class_ref, "fromJson", "(Lorg/json/JSONObject;)Lcom/stripe/android/model/BankAccount;");
			// No string is converted here, so there is no local reference to free and no
			// try/finally; JValue takes the JSONObject's handle directly.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (jsonObject);
			// GetObject takes over the returned local reference and builds or reuses the managed
			// wrapper.
			global::Com.Stripe.Android.Model.BankAccount __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromJson_Lorg_json_JSONObject_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Static method ID for fromString, cached on the first call.
		/// </summary>
		static IntPtr id_fromString_Ljava_lang_String_;
		/// <summary>
		/// Passes a JSON string to the static Java fromString and wraps the BankAccount it returns,
		/// or returns null when Java returns none.
		/// </summary>
		[Register ("fromString", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;", "")]
		unsafe public static global::Com.Stripe.Android.Model.BankAccount FromString (string jsonString)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;");
			// The JSON text becomes a Java string local reference, and the finally block releases
			// it.
			IntPtr native_jsonString = JNIEnv.NewString (jsonString);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_jsonString);
				global::Com.Stripe.Android.Model.BankAccount __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_jsonString);
			}
		}

		/// <summary>
		/// Callback delegate for setAccountHolderName, built on demand.
		/// </summary>
		static Delegate cb_setAccountHolderName_Ljava_lang_String_;
		/// <summary>
		/// Cached method ID for setAccountHolderName.
		/// </summary>
		static IntPtr id_setAccountHolderName_Ljava_lang_String_;
#pragma warning disable 1591

		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='setAccountHolderName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAccountHolderName", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;", "GetSetAccountHolderName_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Stripe.Android.Model.BankAccount SetAccountHolderName (string accountHolderName)
		{
			if (id_setAccountHolderName_Ljava_lang_String_ == IntPtr.Zero)
				id_setAccountHolderName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccountHolderName", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;");
			IntPtr native_accountHolderName = JNIEnv.NewString (accountHolderName);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_accountHolderName);
				global::Com.Stripe.Android.Model.BankAccount __ret;
				// For a subclass the setter is called nonvirtually on ThresholdClass, so a managed
				// override that calls base does not recurse.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (JNIEnv.CallObjectMethod (Handle, id_setAccountHolderName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAccountHolderName", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// The argument's local reference is freed after the call whether it returned or
				// threw.
				JNIEnv.DeleteLocalRef (native_accountHolderName);
			}
		}

		/// <summary>
		/// Lazily creates the three-argument delegate that Java binds to
		/// n_SetAccountHolderName_Ljava_lang_String_.
		/// </summary>
		static Delegate GetSetAccountHolderName_Ljava_lang_String_Handler ()
		{
			if (cb_setAccountHolderName_Ljava_lang_String_ == null)
				cb_setAccountHolderName_Ljava_lang_String_ =
					JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAccountHolderName_Ljava_lang_String_);
			return cb_setAccountHolderName_Ljava_lang_String_;
		}

		/// <summary>
		/// Called from Java: it wraps this object and the incoming string without taking over their
		/// references, then calls the managed setter, which may be overridden.
		/// </summary>
		static IntPtr n_SetAccountHolderName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_accountHolderName)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string accountHolderName = JNIEnv.GetString (native_accountHolderName, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands the result back to Java as a new local reference, or zero
			// when the setter returned null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAccountHolderName (accountHolderName));
			return __ret;
		}
#pragma warning restore 1591

		/// <summary>
		/// Callback delegate for setAccountHolderType.
		/// </summary>
		static Delegate cb_setAccountHolderType_Ljava_lang_String_;
		/// <summary>
		/// Cached method ID for setAccountHolderType.
		/// </summary>
		static IntPtr id_setAccountHolderType_Ljava_lang_String_;
#pragma warning disable 1591

		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='BankAccount']/method[@name='setAccountHolderType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAccountHolderType", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;", "GetSetAccountHolderType_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Stripe.Android.Model.BankAccount SetAccountHolderType ([global::Android.Runtime.StringDef (Type="Com.Stripe.Android.Model.BankAccount", Fields=new string[] { "TypeCompany", "TypeIndividual" })] string accountHolderType)
		{
			if (id_setAccountHolderType_Ljava_lang_String_ == IntPtr.Zero)
				id_setAccountHolderType_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setAccountHolderType", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;");
			IntPtr native_accountHolderType = JNIEnv.NewString (accountHolderType);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_accountHolderType);
				global::Com.Stripe.Android.Model.BankAccount __ret;
				// Same exact-type versus subclass dispatch as SetAccountHolderName.
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (JNIEnv.CallObjectMethod (Handle, id_setAccountHolderType_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAccountHolderType", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Frees the argument's local reference on both paths.
				JNIEnv.DeleteLocalRef (native_accountHolderType);
			}
		}

		/// <summary>
		/// Lazily creates the setAccountHolderType callback delegate.
		/// </summary>
		static Delegate GetSetAccountHolderType_Ljava_lang_String_Handler ()
		{
			if (cb_setAccountHolderType_Ljava_lang_String_ == null)
				cb_setAccountHolderType_Ljava_lang_String_ =
					JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAccountHolderType_Ljava_lang_String_);
			return cb_setAccountHolderType_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-side entry for the holder type setter; it follows the same wrap, call and return
		/// steps as the name setter.
		/// </summary>
		static IntPtr n_SetAccountHolderType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_accountHolderType)
		{
			global::Com.Stripe.Android.Model.BankAccount __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string accountHolderType = JNIEnv.GetString (native_accountHolderType, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAccountHolderType (accountHolderType));
			return __ret;
		}
#pragma warning restore 1591

		/// <summary>
		/// Wraps a Java object that implements the BankAccount$BankAccountType annotation interface
		/// and forwards annotationType, equals, hashCode and toString to it through JNI.
		/// </summary>
		[global::Android.Runtime.Register ("com/stripe/android/model/BankAccount$BankAccountType", DoNotGenerateAcw=true)]
		internal class IBankAccountTypeInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.Model.BankAccount.IBankAccountType, global::Java.Lang.Annotation.IAnnotation {

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, taken in the
			/// constructor and freed in Dispose; this instance's method IDs are looked up on it.
			/// </summary>
			IntPtr class_ref;

		/// <summary>
		/// Static reference to the annotation interface, which Validate uses to check incoming
		/// handles.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/model/BankAccount$BankAccountType");

			/// <summary>
			/// Returns the wrapped object's own runtime class rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IBankAccountTypeInvoker); }
			}

			/// <summary>
			/// Returns the managed IBankAccountType for a handle, handling the reference according
			/// to transfer.
			/// </summary>
			public static new global::Com.Stripe.Android.Model.BankAccount.IBankAccountType GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount.IBankAccountType> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle, and throws InvalidCastException
			/// naming the actual Java class when the object does not implement the annotation
			/// interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.model.BankAccount.BankAccountType"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference before the base disposes the handle; setting the
			/// field to zero stops a second Dispose from deleting it again.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// After validation, gets the object's class as a local reference and turns it into a
			/// global one so it outlives the current JNI call, then deletes the local one.
			/// </summary>
			public IBankAccountTypeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			/// <summary>
			/// Delegate for Java annotationType callbacks, shared by all invoker instances.
			/// </summary>
			static Delegate cb_annotationType;
#pragma warning disable 1591

			/// <summary>
			/// Java-side entry that returns the managed object's annotation class as a new local
			/// reference.
			/// </summary>
			static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.Model.BankAccount.IBankAccountType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount.IBankAccountType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle ( ((global::Java.Lang.Annotation.IAnnotation) __this).AnnotationType ());
			}
#pragma warning restore 1591

			/// <summary>
			/// Method ID stored per instance because it is looked up on this instance's class_ref.
			/// </summary>
			IntPtr id_annotationType;
			static Delegate GetAnnotationTypeHandler ()
			{
				if (cb_annotationType == null)
					cb_annotationType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AnnotationType);
				return cb_annotationType;
			}

			/// <summary>
			/// Calls the Java annotationType and wraps the returned Class, taking over its local
			/// reference.
			/// </summary>
			public global::Java.Lang.Class AnnotationType ()
			{
				if (id_annotationType == IntPtr.Zero)
					id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod  (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Delegate for Java equals callbacks.
			/// </summary>
			static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 1591

			/// <summary>
			/// Wraps both Java objects without taking over their references and returns the managed
			/// equality result.
			/// </summary>
			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
			{
				global::Com.Stripe.Android.Model.BankAccount.IBankAccountType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount.IBankAccountType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
				bool __ret = ((global::Java.Lang.Annotation.IAnnotation) __this).Equals (obj);
				return __ret;
			}
#pragma warning restore 1591

			/// <summary>
			/// Per-instance method ID for equals.
			/// </summary>
			IntPtr id_equals_Ljava_lang_Object_;
			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			/// <summary>
			/// Passes obj's handle to the Java equals and returns Java's boolean result.
			/// </summary>
			public unsafe bool Equals (global::Java.Lang.Object obj)
			{
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (obj);
				bool __ret = JNIEnv.CallBooleanMethod (Handle, id_equals_Ljava_lang_Object_, __args);
				return __ret;
			}

			/// <summary>
			/// Delegate for Java hashCode callbacks.
			/// </summary>
			static Delegate cb_hashCode;
#pragma warning disable 1591

			/// <summary>
			/// Returns the managed object's hash code to Java.
			/// </summary>
			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.Model.BankAccount.IBankAccountType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount.IBankAccountType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return ((global::Java.Lang.Annotation.IAnnotation) __this).GetHashCode ();
			}
#pragma warning restore 1591

			/// <summary>
			/// Per-instance method ID for hashCode.
			/// </summary>
			IntPtr id_hashCode;
			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetHashCode);
				return cb_hashCode;
			}

			/// <summary>
			/// Returns the int that the Java hashCode produces for the wrapped object.
			/// </summary>
			public int GetHashCode ()
			{
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				return JNIEnv.CallIntMethod  (Handle, id_hashCode);
			}

			/// <summary>
			/// Delegate for Java toString callbacks.
			/// </summary>
			static Delegate cb_toString;
#pragma warning disable 1591

			/// <summary>
			/// Returns the managed ToString result to Java as a new string local reference.
			/// </summary>
			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.Model.BankAccount.IBankAccountType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount.IBankAccountType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (((global::Java.Lang.Annotation.IAnnotation) __this).ToString ());
			}
#pragma warning restore 1591

			/// <summary>
			/// Per-instance method ID for toString.
			/// </summary>
			IntPtr id_toString;
			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
				return cb_toString;
			}

			/// <summary>
			/// Calls the Java toString and converts the result, releasing the returned local
			/// reference.
			/// </summary>
			public string ToString ()
			{
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
