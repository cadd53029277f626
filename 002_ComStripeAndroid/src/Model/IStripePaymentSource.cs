/*
 * Declares a read-only string Id bound to a Java getter, which a managed class can implement and
 * which the named invoker serves for Java objects.
 */
using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android.model']/interface[@name='StripePaymentSource']"
	[Register ("com/stripe/android/model/StripePaymentSource", "", "Com.Stripe.Android.Model.IStripePaymentSourceInvoker")]
	public interface IStripePaymentSource : IJavaObject, IDisposable
	{
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android.model']/interface[@name='StripePaymentSource']/method[@name='getId' and count(parameter)=0]"
		string Id {
			// The handler name carries its type and assembly because it is found on the invoker
			// class, not on the interface.
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler:Com.Stripe.Android.Model.IStripePaymentSourceInvoker, StripeAndroid")]
			get;
		}
		
	}
	
}
