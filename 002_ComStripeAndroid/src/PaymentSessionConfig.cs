/*
 * Exposes a Java payment-session configuration object and its nested Builder to managed code
 * through JNI. Each managed member looks up its Java method ID once, caches it in a static field,
 * invokes it on the wrapped Java instance, and wraps any returned reference as a managed peer. The
 * other direction runs through the n_ static callbacks: Java calls them on objects backed by
 * managed subclasses, and the Get*Handler methods named in each Register attribute hand them out
 * as cached delegates. Every call compares GetType() with ThresholdType to choose virtual or
 * non-virtual dispatch. Typical use is new Builder(), then chained setters, then Build, then the
 * config's getters or WriteToParcel.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Stripe.Android
{
	/// <summary>
	///  A configuration options class for <see cref="T:Com.Stripe.Android.PaymentSession" />.
	/// </summary>
	/// <remarks>
	///  A configuration options class for <see cref="T:Com.Stripe.Android.PaymentSession" />.
	/// </remarks>
	[global::Android.Runtime.Register ("com/stripe/android/PaymentSessionConfig", DoNotGenerateAcw=true)]
	public class PaymentSessionConfig : global::Java.Lang.Object, global::Android.OS.IParcelable {

		/// <summary>
		/// Cached JNI ID of the static CREATOR field. It stays zero until Creator is first read and
		/// is reused by every later read.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		/// <summary>
		/// Java class reference that FindClass fills through its ref parameter, so the lookup by
		/// name only runs while this field is still zero.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every GetMethodID and GetStaticFieldID in the outer class resolves against this
		/// reference. It must name the outer Java class, not the nested Builder.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/PaymentSessionConfig", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class used for non-virtual calls. Every member pairs it with ThresholdType to
		/// decide how to dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// For a plain PaymentSessionConfig, GetType() equals this type, so members make ordinary
		/// virtual JNI calls. For a managed subclass such as MyConfig the comparison fails, and
		/// members call the Java implementation on ThresholdClass non-virtually.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (PaymentSessionConfig); }
		}

		/// <summary>
		/// Field <c>CREATOR</c>.
		/// </summary>
		[global::Android.Runtime.Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// The field ID is resolved once. The object read back is a local reference, and
				// TransferLocalRef gives it to the wrapper returned by GetObject, so the caller
				// must not delete it separately.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument says whether the new peer
		/// takes over the given reference or leaves it with its current owner.
		/// </summary>
		protected PaymentSessionConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
		}

#region Sessions Configuration

		/// <summary>
		/// Once created, the delegate is kept in this static field for the rest of the process,
		/// which also stops it being collected while Java can still call it.
		/// </summary>
		static Delegate cb_getHiddenShippingInfoFields;
#pragma warning disable 0169

		/// <summary>
		/// The runtime calls this handler, named as the third argument of the getter's Register
		/// attribute, to get the delegate it binds to the Java method. Java calls on an object
		/// backed by a managed subclass then reach the managed override.
		/// </summary>
		static Delegate GetGetHiddenShippingInfoFieldsHandler ()
		{
			if (cb_getHiddenShippingInfoFields == null)
				cb_getHiddenShippingInfoFields = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHiddenShippingInfoFields);
			return cb_getHiddenShippingInfoFields;
		}

		/// <summary>
		/// Entry point from Java. It finds the managed peer with DoNotTransfer because the
		/// reference belongs to the calling Java frame. It then reads the virtual property, so any
		/// override runs, and converts the managed list to a new local JNI handle for Java.
		/// </summary>
		static IntPtr n_GetHiddenShippingInfoFields (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSessionConfig __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.HiddenShippingInfoFields);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getHiddenShippingInfoFields. It is resolved against class_ref on the first
		/// get and reused afterwards.
		/// </summary>
		static IntPtr id_getHiddenShippingInfoFields;
		/// <summary>
		/// A list of the <see cref="T:Com.Stripe.Android.Model.StripeShippingInfoComponent" />s that will be hidden from the user during the
		/// shipping address collection step.
		/// </summary>
		/// <remarks>
		/// A list of the <see cref="T:Com.Stripe.Android.Model.StripeShippingInfoComponent" />s that will be hidden from the user during the
		/// shipping address collection step.
		/// </remarks>
		public virtual unsafe global::System.Collections.Generic.IList<string> HiddenShippingInfoFields {
			[global::Android.Runtime.Register ("getHiddenShippingInfoFields", "()Ljava/util/List;", "GetGetHiddenShippingInfoFieldsHandler")]
			get {
				if (id_getHiddenShippingInfoFields == IntPtr.Zero)
					id_getHiddenShippingInfoFields = JNIEnv.GetMethodID (class_ref, "getHiddenShippingInfoFields", "()Ljava/util/List;");

				// The exact wrapper type uses the cached ID with normal Java dispatch. A subclass
				// instead calls the Java base method non-virtually; a virtual call there would
				// re-enter the managed override through n_GetHiddenShippingInfoFields and could
				// recurse without end. The non-virtual branch looks up its method ID on every call
				// rather than caching it. In both branches TransferLocalRef hands the returned
				// List reference to the JavaList wrapper.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getHiddenShippingInfoFields), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHiddenShippingInfoFields", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_isShippingInfoRequired;
#pragma warning disable 0169

		static Delegate GetIsShippingInfoRequiredHandler ()
		{
			if (cb_isShippingInfoRequired == null)
				cb_isShippingInfoRequired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShippingInfoRequired);
			return cb_isShippingInfoRequired;
		}

		/// <summary>
		/// The bool result crosses JNI as a primitive, so, unlike the list callbacks, no local
		/// handle is created for the return value.
		/// </summary>
		static bool n_IsShippingInfoRequired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSessionConfig __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsShippingInfoRequired;
		}
#pragma warning restore 0169

		static IntPtr id_isShippingInfoRequired;
		/// <summary>
		/// Determines if the user will be prompted to provide shipping information.
		/// </summary>
		/// <remarks>
		/// Determines if the user will be prompted to provide shipping information.
		/// </remarks>
		public virtual unsafe bool IsShippingInfoRequired {
			// The signature ()Z means no arguments and a Java boolean result, which
			// CallBooleanMethod returns as bool.
			[global::Android.Runtime.Register ("isShippingInfoRequired", "()Z", "GetIsShippingInfoRequiredHandler")]
			get {
				if (id_isShippingInfoRequired == IntPtr.Zero)
					id_isShippingInfoRequired = JNIEnv.GetMethodID (class_ref, "isShippingInfoRequired", "()Z");

				// Same dispatch rule as the list getters: a virtual call for the exact type, a
				// non-virtual call on ThresholdClass for subclasses, which avoids looping back
				// through n_IsShippingInfoRequired.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isShippingInfoRequired);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isShippingInfoRequired", "()Z"));
			}
		}

		static Delegate cb_isShippingMethodRequired;
#pragma warning disable 0169

		static Delegate GetIsShippingMethodRequiredHandler ()
		{
			if (cb_isShippingMethodRequired == null)
				cb_isShippingMethodRequired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsShippingMethodRequired);
			return cb_isShippingMethodRequired;
		}

		/// <summary>
		/// Reads the managed virtual property on the peer, so a subclass override decides the value
		/// Java receives.
		/// </summary>
		static bool n_IsShippingMethodRequired (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSessionConfig __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsShippingMethodRequired;
		}
#pragma warning restore 0169

		static IntPtr id_isShippingMethodRequired;
		/// <summary>
		/// Determines if the user will be prompted to provide shipping method(s).
		/// </summary>
		/// <remarks>
		/// Determines if the user will be prompted to provide shipping method(s).
		/// </remarks>
		public virtual unsafe bool IsShippingMethodRequired {
			[global::Android.Runtime.Register ("isShippingMethodRequired", "()Z", "GetIsShippingMethodRequiredHandler")]
			get {
				// The method ID is cached on first use and shared by all instances, because the ID
				// belongs to the Java class rather than to any object.
				if (id_isShippingMethodRequired == IntPtr.Zero)
					id_isShippingMethodRequired = JNIEnv.GetMethodID (class_ref, "isShippingMethodRequired", "()Z");

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isShippingMethodRequired);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isShippingMethodRequired", "()Z"));
			}
		}

		static Delegate cb_getOptionalShippingInfoFields;
#pragma warning disable 0169

		static Delegate GetGetOptionalShippingInfoFieldsHandler ()
		{
			if (cb_getOptionalShippingInfoFields == null)
				cb_getOptionalShippingInfoFields = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOptionalShippingInfoFields);
			return cb_getOptionalShippingInfoFields;
		}

		/// <summary>
		/// Same round trip as the hidden-fields callback: the peer is found without taking
		/// ownership, and the managed IList is turned into a fresh local Java List handle.
		/// </summary>
		static IntPtr n_GetOptionalShippingInfoFields (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSessionConfig __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.OptionalShippingInfoFields);
		}
#pragma warning restore 0169

		static IntPtr id_getOptionalShippingInfoFields;
		/// <summary>
		/// A list of the <see cref="T:Com.Stripe.Android.Model.StripeShippingInfoComponent" />s that optionally collected during the shipping
		/// address collection step, but can be filled in by the user if they wish.
		/// </summary>
		/// <remarks>
		/// A list of the <see cref="T:Com.Stripe.Android.Model.StripeShippingInfoComponent" />s that optionally collected during the shipping
		/// address collection step, but can be filled in by the user if they wish.
		/// </remarks>
		public virtual unsafe global::System.Collections.Generic.IList<string> OptionalShippingInfoFields {
			[global::Android.Runtime.Register ("getOptionalShippingInfoFields", "()Ljava/util/List;", "GetGetOptionalShippingInfoFieldsHandler")]
			get {
				if (id_getOptionalShippingInfoFields == IntPtr.Zero)
					id_getOptionalShippingInfoFields = JNIEnv.GetMethodID (class_ref, "getOptionalShippingInfoFields", "()Ljava/util/List;");

				// The returned Java List is wrapped by JavaList<string> with TransferLocalRef, so
				// the wrapper owns the local reference and callers read it as an IList<string>.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getOptionalShippingInfoFields), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOptionalShippingInfoFields", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getPrepopulatedShippingInfo;
#pragma warning disable 0169

		static Delegate GetGetPrepopulatedShippingInfoHandler ()
		{
			if (cb_getPrepopulatedShippingInfo == null)
				cb_getPrepopulatedShippingInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPrepopulatedShippingInfo);
			return cb_getPrepopulatedShippingInfo;
		}

		/// <summary>
		/// ToLocalJniHandle hands Java a new local reference to the peer's Java object, so the
		/// managed peer keeps its own reference untouched.
		/// </summary>
		static IntPtr n_GetPrepopulatedShippingInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSessionConfig __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PrepopulatedShippingInfo);
		}
#pragma warning restore 0169

		static IntPtr id_getPrepopulatedShippingInfo;
		/// <summary>
		/// Information about the user, if it is already available, that will be displayed during the
		/// the shipping address collection step.
		/// </summary>
		/// <remarks>
		/// Information about the user, if it is already available, that will be displayed during the
		/// the shipping address collection step.
		/// </remarks>
		public virtual unsafe global::Com.Stripe.Android.Model.ShippingInformation PrepopulatedShippingInfo {
			[global::Android.Runtime.Register ("getPrepopulatedShippingInfo", "()Lcom/stripe/android/model/ShippingInformation;", "GetGetPrepopulatedShippingInfoHandler")]
			get {
				if (id_getPrepopulatedShippingInfo == IntPtr.Zero)
					id_getPrepopulatedShippingInfo = JNIEnv.GetMethodID (class_ref, "getPrepopulatedShippingInfo", "()Lcom/stripe/android/model/ShippingInformation;");

				// TransferLocalRef passes ownership of the returned local reference to the
				// resulting ShippingInformation wrapper.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (JNIEnv.CallObjectMethod  (Handle, id_getPrepopulatedShippingInfo), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPrepopulatedShippingInfo", "()Lcom/stripe/android/model/ShippingInformation;")), JniHandleOwnership.TransferLocalRef);
			}
		}
#endregion

#region "Methods from the android.os.Parcelable interface"

		static Delegate cb_describeContents;
#pragma warning disable 0169

		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Called from Java when the Parcelable method is reached on a managed subclass. It returns
		/// the int from the managed virtual DescribeContents unchanged.
		/// </summary>
		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.PaymentSessionConfig __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		static IntPtr id_describeContents;
		[global::Android.Runtime.Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");

			// For a subclass, the non-virtual call runs the Java describeContents, so an override
			// that calls the base method does not come back into itself.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_describeContents);
			else
				return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169

		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Both the config and the parcel are wrapped with DoNotTransfer because the Java caller
		/// keeps ownership of both references. The raw int flags are cast to ParcelableWriteFlags
		/// before the managed WriteToParcel runs.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_parcel, int native_flags)
		{
			global::Com.Stripe.Android.PaymentSessionConfig __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Parcel parcel = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_parcel, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (parcel, flags);
		}
#pragma warning restore 0169

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel parcel, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			// Two JValue slots, in signature order: parcel first, then flags. The array lives on
			// the stack only for the duration of this method, which covers the JNI call that reads
			// it.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (parcel);
			// The enum goes back to its int value because the Java signature
			// (Landroid/os/Parcel;I)V takes a primitive int.
			__args [1] = new JValue ((int) flags);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod  (Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), __args);
		}

#endregion
		
		/// <summary>
		///  A builder class for a <see cref="T:Com.Stripe.Android.PaymentSessionConfig" />.
		/// </summary>
		/// <remarks>
		///  A builder class for a <see cref="T:Com.Stripe.Android.PaymentSessionConfig" />.
		/// </remarks>
		[global::Android.Runtime.Register ("com/stripe/android/PaymentSessionConfig$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {



			/// <summary>
			/// These shadow the outer class's java_class_handle and class_ref, so every FindClass
			/// and GetMethodID inside Builder resolves the nested Java class
			/// PaymentSessionConfig$Builder. Without them, Builder members would look up their
			/// methods on the outer class.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/stripe/android/PaymentSessionConfig$Builder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Builder keeps its own dispatch pair, so its setters decide virtual or non-virtual
			/// calls against the Builder Java class, independently of the outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PaymentSessionConfig.Builder); }
			}

			/// <summary>
			/// Wraps an existing Java Builder. The transfer argument decides whether this peer owns
			/// the reference it is given.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// ID of the Java no-argument constructor, resolved only on the path that creates the
			/// exact Builder type.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Create a builder with <see cref="T:PaymentSessionConfig" /> default options.
			/// </summary>
			/// <remarks>
			/// Create a builder with <see cref="T:PaymentSessionConfig" /> default options.
			/// </remarks>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base constructor is given no handle. A nonzero Handle means a Java object is
				// already bound to this peer, so the constructor returns without creating another
				// one.
				if (Handle != IntPtr.Zero)
					return;
 
				try {

					// For a managed subclass, the Java instance is created from the subclass's own
					// Java-side type with signature ()V, so Java calls to overridden members route
					// back into the subclass. The exact Builder type instead uses the cached
					// <init> ID on class_ref.
					if (GetType () != typeof (PaymentSessionConfig.Builder)) {
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						// StartCreateInstance allocates the Java object, and SetHandle binds it
						// and takes over its local reference. Only then does FinishCreateInstance
						// run the Java constructor, so any callback made during construction finds
						// this peer.
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// This is the exact-type path: it allocates and then constructs with the
					// cached <init> ID, in the same two-step order as the subclass path.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}


#region Sessions Configuration

			static Delegate cb_build;
#pragma warning disable 0169

			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// When Java calls build on a managed subclass, this runs the managed Build and returns
			/// a fresh local handle to the resulting config.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Stripe.Android.PaymentSessionConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			static IntPtr id_build;
			/// <summary>
			/// Returns a <see cref="T:Com.Stripe.Android.PaymentSessionConfig" />.
			/// </summary>
			/// <remarks>
			/// Returns a <see cref="T:Com.Stripe.Android.PaymentSessionConfig" />.
			/// </remarks>
			[global::Android.Runtime.Register ("build", "()Lcom/stripe/android/PaymentSessionConfig;", "GetBuildHandler")]
			public virtual unsafe global::Com.Stripe.Android.PaymentSessionConfig Build ()
			{
				// The ID is looked up on the Builder class because class_ref here is the shadowing
				// Builder reference.
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/stripe/android/PaymentSessionConfig;");

				// The config returned by Java arrives as a local reference, and TransferLocalRef
				// makes the PaymentSessionConfig wrapper its owner.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/stripe/android/PaymentSessionConfig;")), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_setHiddenShippingInfoFields_arrayLjava_lang_String_;
#pragma warning disable 0169

			static Delegate GetSetHiddenShippingInfoFields_arrayLjava_lang_String_Handler ()
			{
				if (cb_setHiddenShippingInfoFields_arrayLjava_lang_String_ == null)
					cb_setHiddenShippingInfoFields_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetHiddenShippingInfoFields_arrayLjava_lang_String_);
				return cb_setHiddenShippingInfoFields_arrayLjava_lang_String_;
			}

			/// <summary>
			/// The Java String[] is read into a managed string[] with DoNotTransfer, since Java
			/// owns the array.
			/// </summary>
			static IntPtr n_SetHiddenShippingInfoFields_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hiddenShippingInfoFields)
			{
				global::Com.Stripe.Android.PaymentSessionConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string[] hiddenShippingInfoFields = (string[]) JNIEnv.GetArray (native_hiddenShippingInfoFields, JniHandleOwnership.DoNotTransfer, typeof (string));
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetHiddenShippingInfoFields (hiddenShippingInfoFields));
				// After the managed setter runs, any element changes are copied back into the Java
				// array so both sides end with the same contents. The copy runs only when the
				// managed array is non-null.
				if (hiddenShippingInfoFields != null)
					JNIEnv.CopyArray (hiddenShippingInfoFields, native_hiddenShippingInfoFields);
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_setHiddenShippingInfoFields_arrayLjava_lang_String_;
			/// <summary>
			/// An optional array of <see cref="P:Com.Stripe.Android.Model.StripeShippingInfoComponent.Name" />s that should not be shown in the
			/// shipping info UI since the information is already known.
			/// </summary>
			[global::Android.Runtime.Register ("setHiddenShippingInfoFields", "([Ljava/lang/String;)Lcom/stripe/android/PaymentSessionConfig$Builder;", "GetSetHiddenShippingInfoFields_arrayLjava_lang_String_Handler")]
			public virtual unsafe global::Com.Stripe.Android.PaymentSessionConfig.Builder SetHiddenShippingInfoFields (params string[] hiddenShippingInfoFields)
			{
				// Because of params, SetHiddenShippingInfoFields("a", "b") arrives as a
				// two-element managed array. NewArray below turns it into a new two-element Java
				// String[] local reference.
				if (id_setHiddenShippingInfoFields_arrayLjava_lang_String_ == IntPtr.Zero)
					id_setHiddenShippingInfoFields_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setHiddenShippingInfoFields", "([Ljava/lang/String;)Lcom/stripe/android/PaymentSessionConfig$Builder;");
				IntPtr native_hiddenShippingInfoFields = JNIEnv.NewArray (hiddenShippingInfoFields);
				// The try block ensures the local array reference is released in the finally
				// block, even if the Java call throws.
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_hiddenShippingInfoFields);
					global::Com.Stripe.Android.PaymentSessionConfig.Builder __ret;
					// The setter returns a Builder reference for chaining, wrapped with
					// TransferLocalRef like the other object results.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setHiddenShippingInfoFields_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setHiddenShippingInfoFields", "([Ljava/lang/String;)Lcom/stripe/android/PaymentSessionConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// First copies any Java-side element changes into the caller's managed array,
					// then frees the local array reference. Both steps run only when the managed
					// array is non-null.
					if (hiddenShippingInfoFields != null) {
						JNIEnv.CopyArray (native_hiddenShippingInfoFields, hiddenShippingInfoFields);
						JNIEnv.DeleteLocalRef (native_hiddenShippingInfoFields);
					}
				}
			}

			static Delegate cb_setOptionalShippingInfoFields_arrayLjava_lang_String_;
#pragma warning disable 0169

			static Delegate GetSetOptionalShippingInfoFields_arrayLjava_lang_String_Handler ()
			{
				if (cb_setOptionalShippingInfoFields_arrayLjava_lang_String_ == null)
					cb_setOptionalShippingInfoFields_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOptionalShippingInfoFields_arrayLjava_lang_String_);
				return cb_setOptionalShippingInfoFields_arrayLjava_lang_String_;
			}

			/// <summary>
			/// Same round trip as the hidden-fields callback: the Java array is read into managed
			/// form, passed to the virtual setter, and then copied back into the Java array.
			/// </summary>
			static IntPtr n_SetOptionalShippingInfoFields_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_optionalShippingInfoFields)
			{
				global::Com.Stripe.Android.PaymentSessionConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string[] optionalShippingInfoFields = (string[]) JNIEnv.GetArray (native_optionalShippingInfoFields, JniHandleOwnership.DoNotTransfer, typeof (string));
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetOptionalShippingInfoFields (optionalShippingInfoFields));
				if (optionalShippingInfoFields != null)
					JNIEnv.CopyArray (optionalShippingInfoFields, native_optionalShippingInfoFields);
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_setOptionalShippingInfoFields_arrayLjava_lang_String_;
			/// <summary>
			/// An optional array of <see cref="P:Com.Stripe.Android.Model.StripeShippingInfoComponent.Name" />s that, if set, will make the fields
			/// optional in the shipping info UI.
			/// </summary>
			[global::Android.Runtime.Register ("setOptionalShippingInfoFields", "([Ljava/lang/String;)Lcom/stripe/android/PaymentSessionConfig$Builder;", "GetSetOptionalShippingInfoFields_arrayLjava_lang_String_Handler")]
			public virtual unsafe global::Com.Stripe.Android.PaymentSessionConfig.Builder SetOptionalShippingInfoFields (params string[] optionalShippingInfoFields)
			{
				if (id_setOptionalShippingInfoFields_arrayLjava_lang_String_ == IntPtr.Zero)
					id_setOptionalShippingInfoFields_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setOptionalShippingInfoFields", "([Ljava/lang/String;)Lcom/stripe/android/PaymentSessionConfig$Builder;");
				// Builds a new local Java String[] from the managed params array. It is read by
				// the call below and released in the finally block.
				IntPtr native_optionalShippingInfoFields = JNIEnv.NewArray (optionalShippingInfoFields);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_optionalShippingInfoFields);
					global::Com.Stripe.Android.PaymentSessionConfig.Builder __ret;
					// A subclass takes the non-virtual branch on ThresholdClass, so an override
					// that calls the base setter reaches the Java implementation instead of its
					// own n_ callback.
					if (GetType () == ThresholdType)
						__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setOptionalShippingInfoFields_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					else
						__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOptionalShippingInfoFields", "([Ljava/lang/String;)Lcom/stripe/android/PaymentSessionConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					// The copy-back keeps the managed array in step with Java, and DeleteLocalRef
					// frees the array handle, so repeated calls do not accumulate local
					// references.
					if (optionalShippingInfoFields != null) {
						JNIEnv.CopyArray (native_optionalShippingInfoFields, optionalShippingInfoFields);
						JNIEnv.DeleteLocalRef (native_optionalShippingInfoFields);
					}
				}
			}

			static Delegate cb_setPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_;
#pragma warning disable 0169

			static Delegate GetSetPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_Handler ()
			{
				if (cb_setPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_ == null)
					cb_setPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_);
				return cb_setPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_;
			}

			/// <summary>
			/// The shipping info is wrapped with DoNotTransfer because the Java caller still owns
			/// that reference. The returned Builder is handed back to Java as a new local handle.
			/// </summary>
			static IntPtr n_SetPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_shippingInfo)
			{
				global::Com.Stripe.Android.PaymentSessionConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Stripe.Android.Model.ShippingInformation shippingInfo = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (native_shippingInfo, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPrepopulatedShippingInfo (shippingInfo));
				return __ret;
			}
#pragma warning restore 0169

			static IntPtr id_setPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_;
			/// <summary>
			/// An optional <see cref="T:Com.Stripe.Android.Model.ShippingInformation" /> parameter to prepopulate the shipping info UI.
			/// </summary>
			/// <remarks>
			/// An optional <see cref="T:Com.Stripe.Android.Model.ShippingInformation" /> parameter to prepopulate the shipping info UI.
			/// </remarks>
			[global::Android.Runtime.Register ("setPrepopulatedShippingInfo", "(Lcom/stripe/android/model/ShippingInformation;)Lcom/stripe/android/PaymentSessionConfig$Builder;", "GetSetPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_Handler")]
			public virtual unsafe global::Com.Stripe.Android.PaymentSessionConfig.Builder SetPrepopulatedShippingInfo (global::Com.Stripe.Android.Model.ShippingInformation shippingInfo)
			{
				if (id_setPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_ == IntPtr.Zero)
					id_setPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_ = JNIEnv.GetMethodID (class_ref, "setPrepopulatedShippingInfo", "(Lcom/stripe/android/model/ShippingInformation;)Lcom/stripe/android/PaymentSessionConfig$Builder;");
				// The single argument is built from the wrapper's JNI reference. No array copy or
				// release is needed because it is an existing object reference rather than a
				// temporary one.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (shippingInfo);
				global::Com.Stripe.Android.PaymentSessionConfig.Builder __ret;
				if (GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setPrepopulatedShippingInfo_Lcom_stripe_android_model_ShippingInformation_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPrepopulatedShippingInfo", "(Lcom/stripe/android/model/ShippingInformation;)Lcom/stripe/android/PaymentSessionConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
				// The Builder reference from Java is wrapped with TransferLocalRef before it is
				// returned for chaining.
				return __ret;
			}

			static Delegate cb_setShippingInfoRequired_Z;
#pragma warning disable 0169

			static Delegate GetSetShippingInfoRequired_ZHandler ()
			{
				if (cb_setShippingInfoRequired_Z == null)
					cb_setShippingInfoRequired_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetShippingInfoRequired_Z);
				return cb_setShippingInfoRequired_Z;
			}

			/// <summary>
			/// The bool parameter arrives as a primitive, so only the returned Builder needs
			/// conversion to a local handle.
			/// </summary>
			static IntPtr n_SetShippingInfoRequired_Z (IntPtr jnienv, IntPtr native__this, bool shippingInfoRequired)
			{
				global::Com.Stripe.Android.PaymentSessionConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetShippingInfoRequired (shippingInfoRequired));
			}
#pragma warning restore 0169

			static IntPtr id_setShippingInfoRequired_Z;
			/// <summary>
			/// An optional <see cref="T:Com.Stripe.Android.Model.StripeShippingInfoComponent" /> parameter to set whether or not the user is
			/// prompted to provide their shipping information during the shipping address collection
			/// step in <see cref="T:Com.Stripe.Android.PaymentSession" />.
			/// </summary>
			/// <remarks>
			/// An optional <see cref="T:Com.Stripe.Android.Model.StripeShippingInfoComponent" /> parameter to set whether or not the user is
			/// prompted to provide their shipping information during the shipping address collection
			/// step in <see cref="T:Com.Stripe.Android.PaymentSession" />.
			/// </remarks>
			[global::Android.Runtime.Register ("setShippingInfoRequired", "(Z)Lcom/stripe/android/PaymentSessionConfig$Builder;", "GetSetShippingInfoRequired_ZHandler")]
			public virtual unsafe global::Com.Stripe.Android.PaymentSessionConfig.Builder SetShippingInfoRequired (bool shippingInfoRequired)
			{
				if (id_setShippingInfoRequired_Z == IntPtr.Zero)
					id_setShippingInfoRequired_Z = JNIEnv.GetMethodID (class_ref, "setShippingInfoRequired", "(Z)Lcom/stripe/android/PaymentSessionConfig$Builder;");
				// One JValue holds the bool for the (Z) argument of the Java signature.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (shippingInfoRequired);
				// The exact Builder type calls through the cached ID. A subclass calls the Java
				// method non-virtually and looks up its ID on each call.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setShippingInfoRequired_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShippingInfoRequired", "(Z)Lcom/stripe/android/PaymentSessionConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_setShippingMethodsRequired_Z;
#pragma warning disable 0169

			static Delegate GetSetShippingMethodsRequired_ZHandler ()
			{
				if (cb_setShippingMethodsRequired_Z == null)
					cb_setShippingMethodsRequired_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetShippingMethodsRequired_Z);
				return cb_setShippingMethodsRequired_Z;
			}

			/// <summary>
			/// Runs the managed SetShippingMethodsRequired, so a subclass override decides the
			/// Builder that Java receives.
			/// </summary>
			static IntPtr n_SetShippingMethodsRequired_Z (IntPtr jnienv, IntPtr native__this, bool shippingMethodsRequired)
			{
				global::Com.Stripe.Android.PaymentSessionConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetShippingMethodsRequired (shippingMethodsRequired));
			}
#pragma warning restore 0169

			static IntPtr id_setShippingMethodsRequired_Z;
			/// <summary>
			/// An optional <see cref="T:Com.Stripe.Android.Model.StripeShippingInfoComponent" /> parameter to set whether or not the user is prompted
			/// to provide shipping method(s), given a source (shippingInfo) which is set separately.
			/// </summary>
			/// <remarks>
			/// An optional <see cref="T:Com.Stripe.Android.Model.StripeShippingInfoComponent" /> parameter to set whether or not the user is prompted
			/// to provide shipping method(s), given a source (shippingInfo) which is set separately.
			/// </remarks>
			[global::Android.Runtime.Register ("setShippingMethodsRequired", "(Z)Lcom/stripe/android/PaymentSessionConfig$Builder;", "GetSetShippingMethodsRequired_ZHandler")]
			public virtual unsafe global::Com.Stripe.Android.PaymentSessionConfig.Builder SetShippingMethodsRequired (bool shippingMethodsRequired)
			{
				// The ID is resolved once against the Builder class and shared by every Builder
				// instance.
				if (id_setShippingMethodsRequired_Z == IntPtr.Zero)
					id_setShippingMethodsRequired_Z = JNIEnv.GetMethodID (class_ref, "setShippingMethodsRequired", "(Z)Lcom/stripe/android/PaymentSessionConfig$Builder;");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (shippingMethodsRequired);
				// As with the other setters, the Java method returns a Builder reference, which is
				// wrapped with TransferLocalRef so calls can be chained.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallObjectMethod  (Handle, id_setShippingMethodsRequired_Z, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.PaymentSessionConfig.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShippingMethodsRequired", "(Z)Lcom/stripe/android/PaymentSessionConfig$Builder;"), __args), JniHandleOwnership.TransferLocalRef);
			}

#endregion
		}
	}
}
