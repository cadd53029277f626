using System;
using Android.Runtime;

namespace Com.Stripe.Android {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyProvider']"
	[Register ("com/stripe/android/EphemeralKeyProvider", "", "Com.Stripe.Android.IEphemeralKeyProviderInvoker")]
	public interface IEphemeralKeyProvider : IJavaObject, IDisposable
	{
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.stripe.android']/interface[@name='EphemeralKeyProvider']/method[@name='createEphemeralKey' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.stripe.android.EphemeralKeyUpdateListener']]"
		[Register ("createEphemeralKey", "(Ljava/lang/String;Lcom/stripe/android/EphemeralKeyUpdateListener;)V", "GetCreateEphemeralKey_Ljava_lang_String_Lcom_stripe_android_EphemeralKeyUpdateListener_Handler:Com.Stripe.Android.IEphemeralKeyProviderInvoker, StripeAndroid")]
		void CreateEphemeralKey (string p0, global::Com.Stripe.Android.IEphemeralKeyUpdateListener p1);
		
	}
	
}
