using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model {

	/// <summary>
	/// The customer the session keeps: its sources, the default one and where it ships to.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Customer']"
	[global::Android.Runtime.Register ("com/stripe/android/model/Customer", DoNotGenerateAcw=true)]
	public class Customer : global::Java.Lang.Object {

		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass stores the resolved class in java_class_handle, so only the first
				// access asks the VM; later calls reuse the cached reference.
				return JNIEnv.FindClass ("com/stripe/android/model/Customer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Together with ThresholdType, this decides whether a getter may call Java virtually or
		/// must call this exact class's method non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Customer); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists; transfer says whether
		/// the wrapper takes ownership of that reference.
		/// </summary>
		protected Customer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getDefaultSource;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on DefaultSource, so the runtime asks for it when a
		/// managed subclass overrides the getter. The delegate is built once and then reused.
		/// </summary>
		static Delegate GetGetDefaultSourceHandler ()
		{
			if (cb_getDefaultSource == null)
				cb_getDefaultSource = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultSource);
			return cb_getDefaultSource;
		}

		static IntPtr n_GetDefaultSource (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the caller still owns native__this; the wrapper must not
			// release it.
			global::Com.Stripe.Android.Model.Customer __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a new local reference to a Java string, which the VM side then owns.
			return JNIEnv.NewString (__this.DefaultSource);
		}
#pragma warning restore 0169

		static IntPtr id_getDefaultSource;
		public virtual unsafe string DefaultSource {
			[Register ("getDefaultSource", "()Ljava/lang/String;", "GetGetDefaultSourceHandler")]
			get {
				// The method ID is resolved on first use and cached for the virtual path.
				if (id_getDefaultSource == IntPtr.Zero)
					id_getDefaultSource = JNIEnv.GetMethodID (class_ref, "getDefaultSource", "()Ljava/lang/String;");
				// For a managed subclass, a virtual call could reach the Java stub that forwards
				// to the managed override and loop back here. The non-virtual call pins this
				// class's Java implementation.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDefaultSource), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultSource", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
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

		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Customer __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		static IntPtr id_getId;
		public virtual unsafe string Id {
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getShippingInformation;
#pragma warning disable 0169
		static Delegate GetGetShippingInformationHandler ()
		{
			if (cb_getShippingInformation == null)
				cb_getShippingInformation = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetShippingInformation);
			return cb_getShippingInformation;
		}

		static IntPtr n_GetShippingInformation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Customer __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Hands Java a local reference to the peer of the managed ShippingInformation.
			return JNIEnv.ToLocalJniHandle (__this.ShippingInformation);
		}
#pragma warning restore 0169

		static IntPtr id_getShippingInformation;
		public virtual unsafe global::Com.Stripe.Android.Model.ShippingInformation ShippingInformation {
			[Register ("getShippingInformation", "()Lcom/stripe/android/model/ShippingInformation;", "GetGetShippingInformationHandler")]
			get {
				if (id_getShippingInformation == IntPtr.Zero)
					id_getShippingInformation = JNIEnv.GetMethodID (class_ref, "getShippingInformation", "()Lcom/stripe/android/model/ShippingInformation;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (JNIEnv.CallObjectMethod (Handle, id_getShippingInformation), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.ShippingInformation> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getShippingInformation", "()Lcom/stripe/android/model/ShippingInformation;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getSources;
#pragma warning disable 0169
		static Delegate GetGetSourcesHandler ()
		{
			if (cb_getSources == null)
				cb_getSources = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSources);
			return cb_getSources;
		}

		static IntPtr n_GetSources (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Customer __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Customer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed list into a java.util.List handle whose elements are Source
			// peers.
			return global::Android.Runtime.JavaList<global::Com.Stripe.Android.Model.Source>.ToLocalJniHandle (__this.Sources);
		}
#pragma warning restore 0169

		static IntPtr id_getSources;
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Stripe.Android.Model.Source> Sources {
			[Register ("getSources", "()Ljava/util/List;", "GetGetSourcesHandler")]
			get {
				if (id_getSources == IntPtr.Zero)
					id_getSources = JNIEnv.GetMethodID (class_ref, "getSources", "()Ljava/util/List;");
				// FromJniHandle wraps the returned java.util.List. TransferLocalRef lets the
				// wrapper take over the local reference and release it.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaList<global::Com.Stripe.Android.Model.Source>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getSources), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaList<global::Com.Stripe.Android.Model.Source>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSources", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
