using System;
using Android.Runtime;

namespace Com.Stripe.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='PaymentCompletionProvider']"
	[Register ("com/stripe/android/PaymentCompletionProvider", "", "Com.Stripe.Android.IPaymentCompletionProviderInvoker")]
	public interface IPaymentCompletionProvider : IJavaObject, IDisposable
	{
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='PaymentCompletionProvider']/method[@name='completePayment' and count(parameter)=2 and parameter[1][@type='com.stripe.android.PaymentSessionData'] and parameter[2][@type='com.stripe.android.PaymentResultListener']]"
		[Register ("completePayment", "(Lcom/stripe/android/PaymentSessionData;Lcom/stripe/android/PaymentResultListener;)V", "GetCompletePayment_Lcom_stripe_android_PaymentSessionData_Lcom_stripe_android_PaymentResultListener_Handler:Com.Stripe.Android.IPaymentCompletionProviderInvoker, StripeAndroid")]
		void CompletePayment (global::Com.Stripe.Android.PaymentSessionData p0, global::Com.Stripe.Android.IPaymentResultListener p1);
		
	}
	
}
