using System;
using Android.Runtime;

namespace Com.Stripe.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='TokenCallback']"
	[Register ("com/stripe/android/TokenCallback", "", "Com.Stripe.Android.ITokenCallbackInvoker")]
	public interface ITokenCallback : IJavaObject, IDisposable
	{
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='TokenCallback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler:Com.Stripe.Android.ITokenCallbackInvoker, StripeAndroid")]
		void OnError (global::Java.Lang.Exception p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='TokenCallback']/method[@name='onSuccess' and count(parameter)=1 and parameter[1][@type='com.stripe.android.model.Token']]"
		[Register ("onSuccess", "(Lcom/stripe/android/model/Token;)V", "GetOnSuccess_Lcom_stripe_android_model_Token_Handler:Com.Stripe.Android.ITokenCallbackInvoker, StripeAndroid")]
		void OnSuccess (global::Com.Stripe.Android.Model.Token p0);
		
	}
	
}
