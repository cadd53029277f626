// Stands in for the payment SDK's Java side: defines its classes in the stand-in JVM by Java name.
namespace Android.Runtime.Sdk
{
	static class PaymentSdk
	{
		public static void Define ()
		{
			Exceptions.Define ();
			CustomerSession.Define ();
			Models.Define ();
			PaymentSession.Define ();
			CardWidget.Define ();
		}
	}
}
