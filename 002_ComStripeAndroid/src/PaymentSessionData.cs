/*
 * Binds a Java payment-session object to C# so managed code can read its totals, readiness flag,
 * result, selected payment method and shipping choices, and can write it to a Parcel. Each
 * property or method resolves its Java method ID on first use, caches it in a static field, and
 * then calls into Java through the class handle that class_ref caches in java_class_handle. When
 * the instance is a managed subclass, calls go non-virtually to this Java class, so that Java's
 * implementation runs rather than looping back into a C# override. Java can also call into C#:
 * every static n_ method resolves the managed peer and forwards to the matching virtual member.
 * Each of these callbacks is wrapped in a delegate by the Get…Handler method named in the member's
 * Register attribute.
 */
using Android.Runtime;
using Android.OS;
using System;
using Com.Stripe.Android.Model;
using Com.Stripe.Android;

namespace Com.Stripe.Android
{
	[global::Android.Runtime.Register("com/stripe/android/PaymentSessionData", DoNotGenerateAcw = true)]
	public class PaymentSessionData : global::Java.Lang.Object, IParcelable
	{
		/// <summary>
		/// Static field ID for the Java CREATOR field; zero until Creator is first read, then
		/// reused by every later read.
		/// </summary>
		static IntPtr CREATOR_jfieldId;
		/// <summary>
		/// Global class handle filled in by JNIEnv.FindClass on the first class_ref access; every
		/// method-ID lookup in this class goes through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor;
		/// <summary>
		/// Each cb_ field holds the delegate built by its Get…Handler method, so every call after
		/// the first returns the same instance. Each id_ field holds a method ID resolved once
		/// against class_ref.
		/// </summary>
		static Delegate cb_getCartTotal;
		static IntPtr id_getCartTotal;
		static Delegate cb_isPaymentReadyToCharge;
		static Delegate cb_setPaymentReadyToCharge_Z;
		static IntPtr id_isPaymentReadyToCharge;
		static IntPtr id_setPaymentReadyToCharge_Z;
		static Delegate cb_getPaymentResult;
		static IntPtr id_getPaymentResult;
		static Delegate cb_getSelectedPaymentMethodId;
		static IntPtr id_getSelectedPaymentMethodId;
		static Delegate cb_getShippingInformation;
		static Delegate cb_setShippingInformation_Lcom_stripe_android_model_ShippingInformation_;
		static IntPtr id_getShippingInformation;
		static IntPtr id_setShippingInformation_Lcom_stripe_android_model_ShippingInformation_;
		static Delegate cb_getShippingMethod;
		static Delegate cb_setShippingMethod_Lcom_stripe_android_model_ShippingMethod_;
		static IntPtr id_getShippingMethod;
		static IntPtr id_setShippingMethod_Lcom_stripe_android_model_ShippingMethod_;
		static Delegate cb_getShippingTotal;
		static IntPtr id_getShippingTotal;
		static Delegate cb_describeContents;
		static IntPtr id_describeContents;
		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;

		/// <summary>
		/// Maps to the Java static CREATOR field that Android uses to rebuild instances from a
		/// Parcel.
		/// </summary>
		[global::Android.Runtime.Register("CREATOR")]
		public static IParcelableCreator Creator {
			get {
				// The field ID is looked up only while the cached value is still zero.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, CREATOR_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the
				// returned wrapper, which then owns it.
				return global::Java.Lang.Object.GetObject<IParcelableCreator>(__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass reuse the stored handle when it
				// is set, or look up the class once and store the handle.
				return JNIEnv.FindClass("com/stripe/android/PaymentSessionData", ref java_class_handle);
			}
		}

		/// <summary>
		/// Every member compares GetType() with ThresholdType to pick virtual or non-virtual
		/// dispatch against ThresholdClass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof(PaymentSessionData); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes ownership of
		/// javaReference or leaves it with the caller.
		/// </summary>
		protected PaymentSessionData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register(".ctor", "()V", "")]
		public PaymentSessionData() : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// An instance that already has a Java peer keeps it, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java type registered for GetType() is instantiated with
			// its no-argument constructor, so that Java-side overrides can call back into the
			// subclass.
			if (GetType() != typeof(PaymentSessionData)) {
				SetHandle(
						JNIEnv.StartCreateInstance(GetType(), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, "()V");
				return;
			}

			// For the exact type, the bound Java class is built through the cached <init> method
			// ID.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
			// SetHandle binds the newly allocated Java object to this instance before
			// FinishCreateInstance runs the Java constructor on it.
			SetHandle(
					JNIEnv.StartCreateInstance(class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Named in the Register attribute on CartTotal's getter; wraps n_GetCartTotal in a
		/// delegate on the first call only.
		/// </summary>
		static Delegate GetGetCartTotalHandler()
		{
			if (cb_getCartTotal == null)
				cb_getCartTotal = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>) n_GetCartTotal);
			return cb_getCartTotal;
		}

		/// <summary>
		/// Entry point from Java. native__this stays owned by the Java caller (DoNotTransfer), and
		/// reading the virtual CartTotal lets a C# override supply the value.
		/// </summary>
		static long n_GetCartTotal(IntPtr jnienv, IntPtr native__this)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CartTotal;
		}

		public virtual long CartTotal {
			[global::Android.Runtime.Register("getCartTotal", "()J", "GetGetCartTotalHandler")]
			get {
				if (id_getCartTotal == IntPtr.Zero)
					id_getCartTotal = JNIEnv.GetMethodID(class_ref, "getCartTotal", "()J");
				// Example: on a plain PaymentSessionData, the virtual CallLongMethod runs
				// getCartTotal. On a subclass whose override reads base.CartTotal, a virtual call
				// would reach the Java override, which calls n_GetCartTotal and then the C#
				// override again, looping. The non-virtual call runs this class's Java method
				// instead. Its method ID is looked up on every call, not cached.
				if (GetType() == ThresholdType)
					return JNIEnv.CallLongMethod(Handle, id_getCartTotal);
				return JNIEnv.CallNonvirtualLongMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getCartTotal", "()J"));
			}
		}

		static Delegate GetIsPaymentReadyToChargeHandler()
		{
			if (cb_isPaymentReadyToCharge == null)
				cb_isPaymentReadyToCharge = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_IsPaymentReadyToCharge);
			return cb_isPaymentReadyToCharge;
		}

		static bool n_IsPaymentReadyToCharge(IntPtr jnienv, IntPtr native__this)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PaymentReadyToCharge;
		}

		static Delegate GetSetPaymentReadyToCharge_ZHandler()
		{
			if (cb_setPaymentReadyToCharge_Z == null)
				cb_setPaymentReadyToCharge_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetPaymentReadyToCharge_Z);
			return cb_setPaymentReadyToCharge_Z;
		}

		static void n_SetPaymentReadyToCharge_Z(IntPtr jnienv, IntPtr native__this, bool paymentReadyToCharge)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PaymentReadyToCharge = paymentReadyToCharge;
		}

		/// <summary>
		/// Marked unsafe because the setter builds its argument array with stackalloc.
		/// </summary>
		public virtual unsafe bool PaymentReadyToCharge {
			[global::Android.Runtime.Register("isPaymentReadyToCharge", "()Z", "GetIsPaymentReadyToChargeHandler")]
			get {
				if (id_isPaymentReadyToCharge == IntPtr.Zero)
					id_isPaymentReadyToCharge = JNIEnv.GetMethodID(class_ref, "isPaymentReadyToCharge", "()Z");
				if (GetType() == ThresholdType)
					return JNIEnv.CallBooleanMethod(Handle, id_isPaymentReadyToCharge);
				return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "isPaymentReadyToCharge", "()Z"));
			}
			[global::Android.Runtime.Register("setPaymentReadyToCharge", "(Z)V", "GetSetPaymentReadyToCharge_ZHandler")]
			set {
				if (id_setPaymentReadyToCharge_Z == IntPtr.Zero)
					id_setPaymentReadyToCharge_Z = JNIEnv.GetMethodID(class_ref, "setPaymentReadyToCharge", "(Z)V");
				// One stack-allocated JValue carries the bool argument for
				// setPaymentReadyToCharge(Z)V.
				JValue* __args = stackalloc JValue[1];
				__args[0] = new JValue(value);
				// Same dispatch rule as the getter: virtual for the exact type, non-virtual on
				// ThresholdClass for subclasses.
				if (GetType() == ThresholdType) {
					JNIEnv.CallVoidMethod(Handle, id_setPaymentReadyToCharge_Z, __args);
					return;
				}
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setPaymentReadyToCharge", "(Z)V"), __args);
			}
		}

		static Delegate GetGetPaymentResultHandler()
		{
			if (cb_getPaymentResult == null)
				cb_getPaymentResult = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetPaymentResult);
			return cb_getPaymentResult;
		}

		static IntPtr n_GetPaymentResult(IntPtr jnienv, IntPtr native__this)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString turns the managed result into a new Java string reference that is returned
			// to the Java caller.
			return JNIEnv.NewString(__this.PaymentResult);
		}

		/// <summary>
		/// Records that the value is meant to be one of the four constants named on
		/// IPaymentResultListener; the property stays a plain string, so nothing here enforces
		/// that.
		/// </summary>
		[global::Android.Runtime.StringDef(Type = "Com.Stripe.Android.IPaymentResultListener", Fields = new string[] { "Success", "UserCancelled", "Error", "Incomplete" })]
		public virtual string PaymentResult {
			[global::Android.Runtime.Register("getPaymentResult", "()Ljava/lang/String;", "GetGetPaymentResultHandler")]
			get {
				if (id_getPaymentResult == IntPtr.Zero)
					id_getPaymentResult = JNIEnv.GetMethodID(class_ref, "getPaymentResult", "()Ljava/lang/String;");
				if (GetType() == ThresholdType)
					return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getPaymentResult), JniHandleOwnership.TransferLocalRef);
				return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getPaymentResult", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetSelectedPaymentMethodIdHandler()
		{
			if (cb_getSelectedPaymentMethodId == null)
				cb_getSelectedPaymentMethodId = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetSelectedPaymentMethodId);
			return cb_getSelectedPaymentMethodId;
		}

		/// <summary>
		/// Java-to-C# bridge for the selected payment method ID; the managed string is converted
		/// back with NewString.
		/// </summary>
		static IntPtr n_GetSelectedPaymentMethodId(IntPtr jnienv, IntPtr native__this)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString(__this.SelectedPaymentMethodId);
		}

		public virtual string SelectedPaymentMethodId {
			[global::Android.Runtime.Register("getSelectedPaymentMethodId", "()Ljava/lang/String;", "GetGetSelectedPaymentMethodIdHandler")]
			get {
				if (id_getSelectedPaymentMethodId == IntPtr.Zero)
					id_getSelectedPaymentMethodId = JNIEnv.GetMethodID(class_ref, "getSelectedPaymentMethodId", "()Ljava/lang/String;");
				if (GetType() == ThresholdType)
					return JNIEnv.GetString(JNIEnv.CallObjectMethod(Handle, id_getSelectedPaymentMethodId), JniHandleOwnership.TransferLocalRef);
				return JNIEnv.GetString(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSelectedPaymentMethodId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate GetGetShippingInformationHandler()
		{
			if (cb_getShippingInformation == null)
				cb_getShippingInformation = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetShippingInformation);
			return cb_getShippingInformation;
		}

		static IntPtr n_GetShippingInformation(IntPtr jnienv, IntPtr native__this)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a local reference to the Java peer of the managed
			// ShippingInformation for the Java caller.
			return JNIEnv.ToLocalJniHandle(__this.ShippingInformation);
		}

		static Delegate GetSetShippingInformation_Lcom_stripe_android_model_ShippingInformation_Handler()
		{
			if (cb_setShippingInformation_Lcom_stripe_android_model_ShippingInformation_ == null)
				cb_setShippingInformation_Lcom_stripe_android_model_ShippingInformation_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetShippingInformation_Lcom_stripe_android_model_ShippingInformation_);
			return cb_setShippingInformation_Lcom_stripe_android_model_ShippingInformation_;
		}

		static void n_SetShippingInformation_Lcom_stripe_android_model_ShippingInformation_(IntPtr jnienv, IntPtr native__this, IntPtr native_shippingInformation)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming reference belongs to the Java caller, so it is wrapped with
			// DoNotTransfer.
			Com.Stripe.Android.Model.ShippingInformation shippingInformation = global::Java.Lang.Object.GetObject<Com.Stripe.Android.Model.ShippingInformation>(native_shippingInformation, JniHandleOwnership.DoNotTransfer);
			__this.ShippingInformation = shippingInformation;
		}

		public virtual unsafe Com.Stripe.Android.Model.ShippingInformation ShippingInformation {
			[global::Android.Runtime.Register("getShippingInformation", "()Lcom/stripe/android/model/ShippingInformation;", "GetGetShippingInformationHandler")]
			get {
				if (id_getShippingInformation == IntPtr.Zero)
					id_getShippingInformation = JNIEnv.GetMethodID(class_ref, "getShippingInformation", "()Lcom/stripe/android/model/ShippingInformation;");
				if (GetType() == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Stripe.Android.Model.ShippingInformation>(JNIEnv.CallObjectMethod(Handle, id_getShippingInformation), JniHandleOwnership.TransferLocalRef);
				return global::Java.Lang.Object.GetObject<Com.Stripe.Android.Model.ShippingInformation>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getShippingInformation", "()Lcom/stripe/android/model/ShippingInformation;")), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register("setShippingInformation", "(Lcom/stripe/android/model/ShippingInformation;)V", "GetSetShippingInformation_Lcom_stripe_android_model_ShippingInformation_Handler")]
			set {
				if (id_setShippingInformation_Lcom_stripe_android_model_ShippingInformation_ == IntPtr.Zero)
					id_setShippingInformation_Lcom_stripe_android_model_ShippingInformation_ = JNIEnv.GetMethodID(class_ref, "setShippingInformation", "(Lcom/stripe/android/model/ShippingInformation;)V");
				JValue* __args = stackalloc JValue[1];
				// The JValue carries the Java handle of the ShippingInformation wrapper as the
				// single object argument.
				__args[0] = new JValue(value);
				if (GetType() == ThresholdType) {
					JNIEnv.CallVoidMethod(Handle, id_setShippingInformation_Lcom_stripe_android_model_ShippingInformation_, __args);
					return;
				}
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setShippingInformation", "(Lcom/stripe/android/model/ShippingInformation;)V"), __args);
			}
		}

		static Delegate GetGetShippingMethodHandler()
		{
			if (cb_getShippingMethod == null)
				cb_getShippingMethod = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetShippingMethod);
			return cb_getShippingMethod;
		}

		/// <summary>
		/// Java-to-C# bridge for the shipping method getter; it follows the same ownership pattern
		/// as ShippingInformation.
		/// </summary>
		static IntPtr n_GetShippingMethod(IntPtr jnienv, IntPtr native__this)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle(__this.ShippingMethod);
		}

		static Delegate GetSetShippingMethod_Lcom_stripe_android_model_ShippingMethod_Handler()
		{
			if (cb_setShippingMethod_Lcom_stripe_android_model_ShippingMethod_ == null)
				cb_setShippingMethod_Lcom_stripe_android_model_ShippingMethod_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetShippingMethod_Lcom_stripe_android_model_ShippingMethod_);
			return cb_setShippingMethod_Lcom_stripe_android_model_ShippingMethod_;
		}

		static void n_SetShippingMethod_Lcom_stripe_android_model_ShippingMethod_(IntPtr jnienv, IntPtr native__this, IntPtr native_shippingMethod)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wrapped with DoNotTransfer because the Java caller keeps ownership of
			// native_shippingMethod.
			Com.Stripe.Android.Model.ShippingMethod shippingMethod = global::Java.Lang.Object.GetObject<Com.Stripe.Android.Model.ShippingMethod>(native_shippingMethod, JniHandleOwnership.DoNotTransfer);
			__this.ShippingMethod = shippingMethod;
		}

		/// <summary>
		/// Same getter/setter pattern as ShippingInformation, using the ShippingMethod signature in
		/// both directions.
		/// </summary>
		public virtual unsafe Com.Stripe.Android.Model.ShippingMethod ShippingMethod {
			[global::Android.Runtime.Register("getShippingMethod", "()Lcom/stripe/android/model/ShippingMethod;", "GetGetShippingMethodHandler")]
			get {
				if (id_getShippingMethod == IntPtr.Zero)
					id_getShippingMethod = JNIEnv.GetMethodID(class_ref, "getShippingMethod", "()Lcom/stripe/android/model/ShippingMethod;");
				if (GetType() == ThresholdType)
					return global::Java.Lang.Object.GetObject<Com.Stripe.Android.Model.ShippingMethod>(JNIEnv.CallObjectMethod(Handle, id_getShippingMethod), JniHandleOwnership.TransferLocalRef);
				return global::Java.Lang.Object.GetObject<Com.Stripe.Android.Model.ShippingMethod>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getShippingMethod", "()Lcom/stripe/android/model/ShippingMethod;")), JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register("setShippingMethod", "(Lcom/stripe/android/model/ShippingMethod;)V", "GetSetShippingMethod_Lcom_stripe_android_model_ShippingMethod_Handler")]
			set {
				if (id_setShippingMethod_Lcom_stripe_android_model_ShippingMethod_ == IntPtr.Zero)
					id_setShippingMethod_Lcom_stripe_android_model_ShippingMethod_ = JNIEnv.GetMethodID(class_ref, "setShippingMethod", "(Lcom/stripe/android/model/ShippingMethod;)V");
				JValue* __args = stackalloc JValue[1];
				// The ShippingMethod wrapper's Java handle is passed as the setter's single
				// argument.
				__args[0] = new JValue(value);
				if (GetType() == ThresholdType) {
					JNIEnv.CallVoidMethod(Handle, id_setShippingMethod_Lcom_stripe_android_model_ShippingMethod_, __args);
					return;
				}
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setShippingMethod", "(Lcom/stripe/android/model/ShippingMethod;)V"), __args);
			}
		}

		static Delegate GetGetShippingTotalHandler()
		{
			if (cb_getShippingTotal == null)
				cb_getShippingTotal = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, long>) n_GetShippingTotal);
			return cb_getShippingTotal;
		}

		static long n_GetShippingTotal(IntPtr jnienv, IntPtr native__this)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShippingTotal;
		}

		/// <summary>
		/// Read-only: only a getter is registered, so Java has no setter callback for this value.
		/// </summary>
		public virtual long ShippingTotal {
			[global::Android.Runtime.Register("getShippingTotal", "()J", "GetGetShippingTotalHandler")]
			get {
				if (id_getShippingTotal == IntPtr.Zero)
					id_getShippingTotal = JNIEnv.GetMethodID(class_ref, "getShippingTotal", "()J");
				// Virtual call for the exact type; otherwise a non-virtual call to this class's
				// getShippingTotal, as with CartTotal.
				if (GetType() == ThresholdType)
					return JNIEnv.CallLongMethod(Handle, id_getShippingTotal);
				return JNIEnv.CallNonvirtualLongMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getShippingTotal", "()J"));
			}
		}

		static Delegate GetDescribeContentsHandler()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Part of the IParcelable contract; forwards a Java describeContents call to the virtual
		/// DescribeContents.
		/// </summary>
		static int n_DescribeContents(IntPtr jnienv, IntPtr native__this)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents();
		}

		[global::Android.Runtime.Register("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual int DescribeContents()
		{
			// The method ID is resolved once against class_ref and then reused from
			// id_describeContents.
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID(class_ref, "describeContents", "()I");
			if (GetType() == ThresholdType)
				return JNIEnv.CallIntMethod(Handle, id_describeContents);
			return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "describeContents", "()I"));
		}

		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Java passes the write flags as a raw int; they are cast to ParcelableWriteFlags before
		/// WriteToParcel is called.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I(IntPtr jnienv, IntPtr native__this, IntPtr native_parcel, int native_i)
		{
			PaymentSessionData __this = global::Java.Lang.Object.GetObject<PaymentSessionData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Parcel reference stays owned by the Java caller, so it is wrapped with
			// DoNotTransfer.
			Parcel parcel = global::Java.Lang.Object.GetObject<Parcel>(native_parcel, JniHandleOwnership.DoNotTransfer);
			ParcelableWriteFlags flags = (ParcelableWriteFlags) native_i;
			__this.WriteToParcel(parcel, flags);
		}

		[global::Android.Runtime.Register("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel(Parcel parcel, [GeneratedEnum] ParcelableWriteFlags i)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID(class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			// Two stack-allocated JValues hold the parcel handle and the flags, in the order of
			// the (Landroid/os/Parcel;I)V signature.
			JValue* __args = stackalloc JValue[2];
			__args[0] = new JValue(parcel);
			__args[1] = new JValue((int) i);
			// Same dispatch rule as the other members: a subclass gets the non-virtual Java
			// writeToParcel, so its own override is not re-entered.
			if (GetType() == ThresholdType) {
				JNIEnv.CallVoidMethod(Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
				return;
			}
			JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), __args);
		}
	}
}
