using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model
{
	public partial class Token {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android.model']/interface[@name='Token.TokenType']"
		[Register ("com/stripe/android/model/Token$TokenType", "", "Com.Stripe.Android.Model.Token/ITokenTypeInvoker")]
		public interface ITokenType : global::Java.Lang.Annotation.IAnnotation {
		}
	}
}
