using System;
using Android.Runtime;

namespace Com.Stripe.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='SourceCallback']"
	[Register ("com/stripe/android/SourceCallback", "", "Com.Stripe.Android.ISourceCallbackInvoker")]
	public interface ISourceCallback : IJavaObject, IDisposable
	{
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='SourceCallback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler:Com.Stripe.Android.ISourceCallbackInvoker, StripeAndroid")]
		void OnError (global::Java.Lang.Exception p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='SourceCallback']/method[@name='onSuccess' and count(parameter)=1 and parameter[1][@type='com.stripe.android.model.Source']]"
		[Register ("onSuccess", "(Lcom/stripe/android/model/Source;)V", "GetOnSuccess_Lcom_stripe_android_model_Source_Handler:Com.Stripe.Android.ISourceCallbackInvoker, StripeAndroid")]
		void OnSuccess (global::Com.Stripe.Android.Model.Source p0);
		
	}
	
}
