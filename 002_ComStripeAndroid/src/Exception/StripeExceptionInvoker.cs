/*
 * Gives the abstract exception binding a concrete type for wrapping Java instances; returning its
 * own type as ThresholdType makes the inherited getters and ToString take the virtual-call branch.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android.Exception
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.stripe.android.exception']/class[@name='StripeException']"
	[global::Android.Runtime.Register ("com/stripe/android/exception/StripeException", DoNotGenerateAcw=true)]
	internal class StripeExceptionInvoker : global::Com.Stripe.Android.Exception.StripeException {
		public StripeExceptionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	
		protected override global::System.Type ThresholdType {
			get { return typeof (StripeExceptionInvoker); }
		}
	
	}
}
