using System;
using Android.Runtime;

namespace Com.Stripe.Android.Model
{
	public partial class BankAccount {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android.model']/interface[@name='BankAccount.BankAccountType']"
		[Register ("com/stripe/android/model/BankAccount$BankAccountType", "", "Com.Stripe.Android.Model.BankAccount/IBankAccountTypeInvoker")]
		public interface IBankAccountType : global::Java.Lang.Annotation.IAnnotation {
		}
	}
}
