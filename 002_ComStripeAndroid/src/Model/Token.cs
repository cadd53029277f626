/*
 * Wraps a Java token object for .NET over JNI, so managed code can build tokens, read their fields
 * and parse them from JSON. Each getter and static factory resolves its Java method ID once,
 * caches it in a static field, calls into the Java object behind Handle, and turns the returned
 * reference into a managed wrapper or string. Constructors allocate the Java object and then run
 * its constructor with arguments packed into a stack-allocated JValue array. The static n_ methods
 * and their Get…Handler accessors let Java call back into managed overrides of the getters. A
 * nested invoker wraps Java objects that implement the token-type annotation interface.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Runtime;

namespace Com.Stripe.Android.Model
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']"
	[global::Android.Runtime.Register ("com/stripe/android/model/Token", DoNotGenerateAcw=true)]
	public partial class Token : global::Java.Lang.Object, global::Com.Stripe.Android.Model.IStripePaymentSource {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/field[@name='TYPE_ACCOUNT']"
		[Register ("TYPE_ACCOUNT")]
		public const string TypeAccount = "account";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/field[@name='TYPE_BANK_ACCOUNT']"
		[Register ("TYPE_BANK_ACCOUNT")]
		public const string TypeBankAccount = "bank_account";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/field[@name='TYPE_CARD']"
		[Register ("TYPE_CARD")]
		public const string TypeCard = "card";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/field[@name='TYPE_PII']"
		[Register ("TYPE_PII")]
		public const string TypePii = "pii";

		// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/interface[@name='Token.TokenType']"
		[global::Android.Runtime.Register ("com/stripe/android/model/Token$TokenType", DoNotGenerateAcw=true)]
		internal class ITokenTypeInvoker : global::Java.Lang.Object, global::Com.Stripe.Android.Model.Token.ITokenType, global::Java.Lang.Annotation.IAnnotation {

			/// <summary>
			/// Global reference to the runtime class of the wrapped Java object. The constructor
			/// fills it, every method ID in this invoker is resolved against it, and Dispose
			/// releases it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Reports the wrapped object's own Java class, so lookups made through the base type
			/// resolve against the real runtime class rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Managed counterpart of ThresholdClass, naming this invoker as the type whose Java
			/// class ThresholdClass describes.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (ITokenTypeInvoker); }
			}

			/// <summary>
			/// Returns a managed wrapper typed as the interface for a raw handle. transfer says
			/// whether that wrapper takes ownership of the reference or only borrows it.
			/// </summary>
			public static global::Com.Stripe.Android.Model.Token.ITokenType GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token.ITokenType> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the constructor initializer, before the base constructor stores the
			/// handle. A handle whose object is not an instance of Token$TokenType is rejected with
			/// InvalidCastException, so no wrapper is ever built around the wrong type.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.stripe.android.model.Token.TokenType"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference before the base type releases Handle. Zeroing the
			/// field afterwards means a second Dispose finds IntPtr.Zero and does not delete the
			/// same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate(handle) runs before base, so only instances of the interface reach this
			/// body. GetObjectClass returns a local reference that becomes invalid when the current
			/// JNI frame ends. It is promoted to a global reference for class_ref, and the local
			/// one is deleted at once so it does not occupy a slot in the local reference table.
			/// </summary>
			public ITokenTypeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached callback delegate for annotationType, held in a static field so it is created
			/// only once and stays reachable.
			/// </summary>
			static Delegate cb_annotationType;
#pragma warning disable 0169
			/// <summary>
			/// Builds the delegate on the first request and returns the same instance on every
			/// later request.
			/// </summary>
			static Delegate GetAnnotationTypeHandler ()
			{
				if (cb_annotationType == null)
					cb_annotationType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AnnotationType);
				return cb_annotationType;
			}

			/// <summary>
			/// Entry point when Java calls annotationType on a managed implementation. The wrapper
			/// for native__this only borrows the reference (DoNotTransfer), and the managed result
			/// goes back to Java as a new local reference.
			/// </summary>
			static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.Model.Token.ITokenType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token.ITokenType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AnnotationType ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Instance field rather than static, so each invoker resolves the method ID against
			/// its own class_ref the first time the method is called.
			/// </summary>
			IntPtr id_annotationType;
			public global::Java.Lang.Class AnnotationType ()
			{
				if (id_annotationType == IntPtr.Zero)
					id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
				// TransferLocalRef hands the returned local reference to the Class wrapper, which
				// then owns it and frees it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod  (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_equals_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			/// <summary>
			/// Both references belong to the calling JNI frame, so each is only borrowed
			/// (DoNotTransfer). The boolean result passes straight back to Java.
			/// </summary>
			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
			{
				global::Com.Stripe.Android.Model.Token.ITokenType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token.ITokenType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Object obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.Equals (obj);
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_equals_Ljava_lang_Object_;
			/// <summary>
			/// Calls Java equals on the wrapped object. The one-slot JValue array lives on the
			/// stack, and its single entry carries obj's handle in the position the
			/// "(Ljava/lang/Object;)Z" signature expects.
			/// </summary>
			public unsafe bool Equals (global::Java.Lang.Object obj)
			{
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (obj);
				bool __ret = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_equals_Ljava_lang_Object_, __args);
				return __ret;
			}

			static Delegate cb_hashCode;
#pragma warning disable 0169
			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetHashCode);
				return cb_hashCode;
			}

			/// <summary>
			/// Java-to-managed path for hashCode, returning whatever the managed GetHashCode of the
			/// resolved wrapper yields.
			/// </summary>
			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.Model.Token.ITokenType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token.ITokenType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.GetHashCode ();
				return __ret;
			}
#pragma warning restore 0169

			IntPtr id_hashCode;
			/// <summary>
			/// The hash comes from Java's hashCode on the wrapped object, not from the identity of
			/// the managed wrapper.
			/// </summary>
			public int GetHashCode ()
			{
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				int __ret = JNIEnv.CallIntMethod  (((global::Java.Lang.Object) this).Handle, id_hashCode);
				return __ret;
			}

			static Delegate cb_toString;
#pragma warning disable 0169
			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ToString);
				return cb_toString;
			}

			/// <summary>
			/// Converts the managed string into a new Java string, which becomes the return value
			/// Java receives.
			/// </summary>
			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.Model.Token.ITokenType __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token.ITokenType> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewString (__this.ToString ());
			}
#pragma warning restore 0169

			IntPtr id_toString;
			/// <summary>
			/// GetString with TransferLocalRef reads the returned jstring into a managed string and
			/// releases the local reference.
			/// </summary>
			public string ToString ()
			{
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (((global::Java.Lang.Object) this).Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Resolved once when the invoker type initializes. Validate uses it only for the
			/// instance-of check, which is separate from the per-instance class_ref.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/stripe/android/model/Token$TokenType");
		}

		/// <summary>
		/// Cache for the Java class handle. FindClass fills it on the first read of class_ref and
		/// returns the stored handle on later reads.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/model/Token", ref java_class_handle);
			}
		}

		/// <summary>
		/// The threshold class is always the Java Token class, whatever managed subclass is in use.
		/// Each getter compares GetType() with ThresholdType to choose between a virtual and a
		/// non-virtual call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Token); }
		}

		/// <summary>
		/// Wraps an existing Java Token reference without creating a new object. transfer decides
		/// whether this wrapper owns the reference.
		/// </summary>
		protected Token (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached constructor ID for the (String, boolean, Date, Boolean, BankAccount) overload,
		/// resolved on the first direct construction of Token.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_BankAccount_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/constructor[@name='Token' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='java.util.Date'] and parameter[4][@type='java.lang.Boolean'] and parameter[5][@type='com.stripe.android.model.BankAccount']]"
		[Register (".ctor", "(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/BankAccount;)V", "")]
		public unsafe Token (string id, bool livemode, global::Java.Util.Date created, global::Java.Lang.Boolean used, global::Com.Stripe.Android.Model.BankAccount bankAccount) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor received IntPtr.Zero, so a nonzero Handle means a Java object
			// is already bound to this instance. Creating another one here would leave two Java
			// objects for one wrapper, so the constructor returns early.
			if (Handle != IntPtr.Zero)
				return;

			// The id string becomes a Java local reference here. The finally block deletes it
			// whether creation succeeds or throws.
			IntPtr native_id = JNIEnv.NewString (id);
			try {
				// Slot order must match the JNI signature exactly: String id, boolean livemode,
				// Date created, Boolean used, BankAccount. Reordering slots would pass values to
				// the wrong Java parameters.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_id);
				__args [1] = new JValue (livemode);
				__args [2] = new JValue (created);
				__args [3] = new JValue (used);
				__args [4] = new JValue (bankAccount);
				// When a managed subclass is being built, the Java class to instantiate is the one
				// registered for GetType(), not Token. Creation therefore goes through the
				// signature string against that type instead of the cached Token constructor ID.
				if (GetType () != typeof (Token)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/BankAccount;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/BankAccount;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_BankAccount_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_BankAccount_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/BankAccount;)V");
				// StartCreateInstance only allocates the Java object, and SetHandle makes that
				// local reference this wrapper's Handle. FinishCreateInstance then runs the Java
				// constructor on Handle, so the managed peer is already bound if the constructor
				// calls back into overridden methods.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_BankAccount_, __args), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_BankAccount_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		/// <summary>
		/// Cached constructor ID for the overload whose last argument is a Card instead of a
		/// BankAccount.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_Card_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/constructor[@name='Token' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean'] and parameter[3][@type='java.util.Date'] and parameter[4][@type='java.lang.Boolean'] and parameter[5][@type='com.stripe.android.model.Card']]"
		[Register (".ctor", "(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/Card;)V", "")]
		public unsafe Token (string id, bool livemode, global::Java.Util.Date created, global::Java.Lang.Boolean used, global::Com.Stripe.Android.Model.Card card) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the BankAccount overload: an existing handle means there is nothing to
			// create.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_id = JNIEnv.NewString (id);
			try {
				// Same slot layout as the BankAccount overload, with the Card in slot 4 to match
				// "Lcom/stripe/android/model/Card;".
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_id);
				__args [1] = new JValue (livemode);
				__args [2] = new JValue (created);
				__args [3] = new JValue (used);
				__args [4] = new JValue (card);
				// Subclass path: creation goes through GetType() and the signature string rather
				// than the cached Token constructor ID.
				if (GetType () != typeof (Token)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/Card;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/Card;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_Card_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_Card_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/Card;)V");
				// Direct Token path: allocate, bind Handle, then run the Java Card constructor, in
				// the same order as the other overloads.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_Card_, __args), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_Lcom_stripe_android_model_Card_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
			}
		}

		/// <summary>
		/// Cached constructor ID for the overload that takes a type string and no payment object.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/constructor[@name='Token' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='java.util.Date'] and parameter[5][@type='java.lang.Boolean']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;)V", "")]
		public unsafe Token (string id, string type, bool livemode, global::Java.Util.Date created, global::Java.Lang.Boolean used) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Both strings become local references before the try block. The finally block deletes
			// both, so neither leaks if the Java constructor throws.
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_type = JNIEnv.NewString (type);
			try {
				// Here type sits in slot 1 and the primitive livemode moves to slot 2, matching
				// "(Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;)V".
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_id);
				__args [1] = new JValue (native_type);
				__args [2] = new JValue (livemode);
				__args [3] = new JValue (created);
				__args [4] = new JValue (used);
				if (GetType () != typeof (Token)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_, __args), 
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_ZLjava_util_Date_Ljava_lang_Boolean_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_type);
			}
		}

		/// <summary>
		/// Cached callback delegate through which Java reaches a managed override of BankAccount.
		/// </summary>
		static Delegate cb_getBankAccount;
#pragma warning disable 0169
		static Delegate GetGetBankAccountHandler ()
		{
			if (cb_getBankAccount == null)
				cb_getBankAccount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBankAccount);
			return cb_getBankAccount;
		}

		/// <summary>
		/// Java calling getBankAccount on a managed subclass arrives here. The managed BankAccount
		/// property is read (an override if one exists), and the result is returned as a new local
		/// reference.
		/// </summary>
		static IntPtr n_GetBankAccount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Token __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BankAccount);
		}
#pragma warning restore 0169

		static IntPtr id_getBankAccount;
		/// <summary>
		/// On an exact Token the cached ID is called virtually. On a subclass the call is
		/// non-virtual against ThresholdClass, so Java's own Token getter runs. A managed override
		/// that calls base would otherwise dispatch back through Java into itself and recurse. The
		/// non-virtual branch looks up its method ID on each call.
		/// </summary>
		public virtual unsafe global::Com.Stripe.Android.Model.BankAccount BankAccount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='getBankAccount' and count(parameter)=0]"
			[Register ("getBankAccount", "()Lcom/stripe/android/model/BankAccount;", "GetGetBankAccountHandler")]
			get {
				if (id_getBankAccount == IntPtr.Zero)
					id_getBankAccount = JNIEnv.GetMethodID (class_ref, "getBankAccount", "()Lcom/stripe/android/model/BankAccount;");

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (JNIEnv.CallObjectMethod  (Handle, id_getBankAccount), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.BankAccount> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBankAccount", "()Lcom/stripe/android/model/BankAccount;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached callback delegate for getCard overrides, built on first request.
		/// </summary>
		static Delegate cb_getCard;
#pragma warning disable 0169
		static Delegate GetGetCardHandler ()
		{
			if (cb_getCard == null)
				cb_getCard = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCard);
			return cb_getCard;
		}

		/// <summary>
		/// Returns the managed Card property to Java as a new local reference. The wrapper for
		/// native__this is borrowed, not owned.
		/// </summary>
		static IntPtr n_GetCard (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Token __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Card);
		}
#pragma warning restore 0169

		static IntPtr id_getCard;
		/// <summary>
		/// Reads the card through getCard, using the same virtual or non-virtual choice as
		/// BankAccount. The returned reference is transferred to the Card wrapper.
		/// </summary>
		public virtual unsafe global::Com.Stripe.Android.Model.Card Card {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='getCard' and count(parameter)=0]"
			[Register ("getCard", "()Lcom/stripe/android/model/Card;", "GetGetCardHandler")]
			get {
				if (id_getCard == IntPtr.Zero)
					id_getCard = JNIEnv.GetMethodID (class_ref, "getCard", "()Lcom/stripe/android/model/Card;");

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (JNIEnv.CallObjectMethod  (Handle, id_getCard), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Card> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCard", "()Lcom/stripe/android/model/Card;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getCreated;
#pragma warning disable 0169
		static Delegate GetGetCreatedHandler ()
		{
			if (cb_getCreated == null)
				cb_getCreated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCreated);
			return cb_getCreated;
		}

		/// <summary>
		/// Returns the managed Created value to Java as a local reference to the Date.
		/// </summary>
		static IntPtr n_GetCreated (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Token __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Created);
		}
#pragma warning restore 0169

		static IntPtr id_getCreated;
		/// <summary>
		/// Returns a Java Date wrapper. The getter does no conversion to a .NET date type.
		/// </summary>
		public virtual unsafe global::Java.Util.Date Created {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='getCreated' and count(parameter)=0]"
			[Register ("getCreated", "()Ljava/util/Date;", "GetGetCreatedHandler")]
			get {
				if (id_getCreated == IntPtr.Zero)
					id_getCreated = JNIEnv.GetMethodID (class_ref, "getCreated", "()Ljava/util/Date;");

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallObjectMethod  (Handle, id_getCreated), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCreated", "()Ljava/util/Date;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getId;
#pragma warning disable 0169
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		/// <summary>
		/// NewString creates a fresh Java string from the managed Id, and that string is what Java
		/// receives.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Token __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		static IntPtr id_getId;
		/// <summary>
		/// Id is read through getId, and the returned jstring is converted with GetString, which
		/// also frees the local reference.
		/// </summary>
		public virtual unsafe string Id {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='getId' and count(parameter)=0]"
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getLivemode;
#pragma warning disable 0169
		static Delegate GetGetLivemodeHandler ()
		{
			if (cb_getLivemode == null)
				cb_getLivemode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetLivemode);
			return cb_getLivemode;
		}

		/// <summary>
		/// Primitive boolean, so the value passes back to Java directly with no reference handling.
		/// </summary>
		static bool n_GetLivemode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Token __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Livemode;
		}
#pragma warning restore 0169

		static IntPtr id_getLivemode;
		/// <summary>
		/// Uses CallBooleanMethod variants because the signature is "()Z". No reference is
		/// returned, so there is nothing to release.
		/// </summary>
		public virtual unsafe bool Livemode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='getLivemode' and count(parameter)=0]"
			[Register ("getLivemode", "()Z", "GetGetLivemodeHandler")]
			get {
				if (id_getLivemode == IntPtr.Zero)
					id_getLivemode = JNIEnv.GetMethodID (class_ref, "getLivemode", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_getLivemode);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLivemode", "()Z"));
			}
		}

		static Delegate cb_getType;
#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Returns the managed Type string to Java as a newly created Java string.
		/// </summary>
		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Token __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Type);
		}
#pragma warning restore 0169

		static IntPtr id_getType;
		/// <summary>
		/// StringDef ties the values of Type to the four constants declared at the top of the
		/// class: "card", "bank_account", "pii" and "account".
		/// </summary>
		[global::Android.Runtime.StringDefAttribute (Type="Com.Stripe.Android.Model.Token", Fields=new string [] {"TypeCard", "TypeBankAccount", "TypePii", "TypeAccount"})]
		public virtual unsafe string Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");

				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getUsed;
#pragma warning disable 0169
		static Delegate GetGetUsedHandler ()
		{
			if (cb_getUsed == null)
				cb_getUsed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetUsed);
			return cb_getUsed;
		}

		/// <summary>
		/// Returns the managed Used value directly as a primitive boolean.
		/// </summary>
		static bool n_GetUsed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Token __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Used;
		}
#pragma warning restore 0169

		static IntPtr id_getUsed;
		/// <summary>
		/// The getter returns a primitive boolean ("()Z"), while every constructor takes used as a
		/// java.lang.Boolean object.
		/// </summary>
		public virtual unsafe bool Used {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='getUsed' and count(parameter)=0]"
			[Register ("getUsed", "()Z", "GetGetUsedHandler")]
			get {
				if (id_getUsed == IntPtr.Zero)
					id_getUsed = JNIEnv.GetMethodID (class_ref, "getUsed", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_getUsed);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUsed", "()Z"));
			}
		}

		/// <summary>
		/// Cached static method ID for fromJson, looked up once with GetStaticMethodID.
		/// </summary>
		static IntPtr id_fromJson_Lorg_json_JSONObject_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='fromJson' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("fromJson", "(Lorg/json/JSONObject;)Lcom/stripe/android/model/Token;", "")]
		public static unsafe global::Com.Stripe.Android.Model.Token FromJson (global::Org.Json.JSONObject jsonObject)
		{
			// The call targets the class itself, not an instance, so class_ref is used and no
			// Handle is involved.
			if (id_fromJson_Lorg_json_JSONObject_ == IntPtr.Zero)
				id_fromJson_Lorg_json_JSONObject_ = JNIEnv.GetStaticMethodID (class_ref, "fromJson", "(Lorg/json/JSONObject;)Lcom/stripe/android/model/Token;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (jsonObject);
			// TransferLocalRef gives the returned local reference to the new Token wrapper.
			global::Com.Stripe.Android.Model.Token __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromJson_Lorg_json_JSONObject_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached static method ID for fromString.
		/// </summary>
		static IntPtr id_fromString_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Token']/method[@name='fromString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromString", "(Ljava/lang/String;)Lcom/stripe/android/model/Token;", "")]
		public static unsafe global::Com.Stripe.Android.Model.Token FromString (string jsonString)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/stripe/android/model/Token;");
			// The JSON text becomes a Java local reference. The finally block deletes it even
			// though the return happens inside the try, and also if the Java call throws.
			IntPtr native_jsonString = JNIEnv.NewString (jsonString);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_jsonString);
				global::Com.Stripe.Android.Model.Token __ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Token> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_jsonString);
			}
		}

	}
}
