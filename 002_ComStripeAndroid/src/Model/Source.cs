using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']"
	[global::Android.Runtime.Register ("com/stripe/android/model/Source", DoNotGenerateAcw=true)]
	public class Source : global::Java.Lang.Object, global::Com.Stripe.Android.Model.IStripePaymentSource {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='ALIPAY']"
		[Register ("ALIPAY")]
		public const string Alipay = (string) "alipay";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='BANCONTACT']"
		[Register ("BANCONTACT")]
		public const string Bancontact = (string) "bancontact";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='CARD']"
		[Register ("CARD")]
		public const string Card = (string) "card";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='GIROPAY']"
		[Register ("GIROPAY")]
		public const string Giropay = (string) "giropay";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='IDEAL']"
		[Register ("IDEAL")]
		public const string Ideal = (string) "ideal";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='P24']"
		[Register ("P24")]
		public const string P24 = (string) "p24";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='SEPA_DEBIT']"
		[Register ("SEPA_DEBIT")]
		public const string SepaDebit = (string) "sepa_debit";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='SOFORT']"
		[Register ("SOFORT")]
		public const string Sofort = (string) "sofort";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='THREE_D_SECURE']"
		[Register ("THREE_D_SECURE")]
		public const string ThreeDSecure = (string) "three_d_secure";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.stripe.android.model']/class[@name='Source']/field[@name='UNKNOWN']"
		[Register ("UNKNOWN")]
		public const string Unknown = (string) "unknown";
		/// <summary>
		/// Cached class reference, filled on the first access to class_ref.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/stripe/android/model/Source", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Source); }
		}

		/// <summary>
		/// Source has only this constructor, so instances come from Java, for example through
		/// Customer.Sources, and are wrapped here.
		/// </summary>
		protected Source (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getId;
#pragma warning disable 0169
		/// <summary>
		/// Registered as the connector for Id and built once on first request.
		/// </summary>
		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetId);
			return cb_getId;
		}

		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this still belongs to the calling Java frame.
			global::Com.Stripe.Android.Model.Source __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Source> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}
#pragma warning restore 0169

		static IntPtr id_getId;
		public virtual unsafe string Id {
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
				// Exact Source instances dispatch virtually through the cached ID. Managed
				// subclasses call Java's getId non-virtually so their override does not loop.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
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

		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Stripe.Android.Model.Source __this = global::Java.Lang.Object.GetObject<global::Com.Stripe.Android.Model.Source> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Type);
		}
#pragma warning restore 0169

		static IntPtr id_getType;
		/// <summary>
		/// Type is returned as a plain string. The type names declared above are compile-time
		/// constants, so code that compares against them gets the values copied in at build time
		/// and must be rebuilt if they change.
		/// </summary>
		public virtual unsafe string Type {
			[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
				// The returned local reference is consumed by GetString.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getType), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
