using System;
using Android.Runtime;

namespace Com.Stripe.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='PaymentResultListener']"
	[Register ("com/stripe/android/PaymentResultListener", "", "Com.Stripe.Android.IPaymentResultListenerInvoker")]
	public interface IPaymentResultListener : IJavaObject, IDisposable
	{
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='PaymentResultListener']/method[@name='onPaymentResult' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onPaymentResult", "(Ljava/lang/String;)V", "GetOnPaymentResult_Ljava_lang_String_Handler:Com.Stripe.Android.IPaymentResultListenerInvoker, StripeAndroid")]
		void OnPaymentResult ([global::Android.Runtime.StringDefAttribute (Type="Com.Stripe.Android.IPaymentResultListener", Fields=new string [] { "Success", "UserCancelled", "Error", "Incomplete" })] string p0);
		
	}
	
}
