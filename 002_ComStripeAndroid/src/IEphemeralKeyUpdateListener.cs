using System;
using Android.Runtime;

namespace Com.Stripe.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyUpdateListener']"
	[Register ("com/stripe/android/EphemeralKeyUpdateListener", "", "Com.Stripe.Android.IEphemeralKeyUpdateListenerInvoker")]
	public interface IEphemeralKeyUpdateListener : IJavaObject, IDisposable
	{
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyUpdateListener']/method[@name='onKeyUpdate' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onKeyUpdate", "(Ljava/lang/String;)V", "GetOnKeyUpdate_Ljava_lang_String_Handler:Com.Stripe.Android.IEphemeralKeyUpdateListenerInvoker, StripeAndroid")]
		void OnKeyUpdate (string p0);
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyUpdateListener']/method[@name='onKeyUpdateFailure' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("onKeyUpdateFailure", "(ILjava/lang/String;)V", "GetOnKeyUpdateFailure_ILjava_lang_String_Handler:Com.Stripe.Android.IEphemeralKeyUpdateListenerInvoker, StripeAndroid")]
		void OnKeyUpdateFailure (int p0, string p1);
		
	}
	
}
