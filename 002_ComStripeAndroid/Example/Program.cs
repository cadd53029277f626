// An example caller of the binding, as a C# app would write it: its own ephemeral key provider and
// listeners, then each job of the binding, printing what comes back.
using System;
using Android.App;
using Com.Stripe.Android;
using Com.Stripe.Android.Model;

namespace Example
{
	/// <summary>Hands the SDK a key for the app's customer. A real app fetches it from its own server,
	/// which had it from the payment service; here the key is made on the spot.</summary>
	class KeyProvider : Java.Lang.Object, IEphemeralKeyProvider
	{
		public void CreateEphemeralKey (string apiVersion, IEphemeralKeyUpdateListener keyUpdateListener)
		{
			var expires = DateTimeOffset.UtcNow.AddMinutes (30).ToUnixTimeSeconds ();
			keyUpdateListener.OnKeyUpdate ("{\"id\": \"ephkey_example\", \"secret\": \"ek_test_example\", \"expires\": " + expires
				+ ", \"associated_objects\": [{\"type\": \"customer\", \"id\": \"cus_example\"}]}");
		}
	}

	class CustomerListener : Java.Lang.Object, CustomerSession.ICustomerRetrievalListener
	{
		readonly string what;

		public CustomerListener (string what)
		{
			this.what = what;
		}

		public void OnCustomerRetrieved (Customer customer)
			=> Console.WriteLine ($"{what}: {customer.Id}, {customer.Sources.Count} source(s), default {customer.DefaultSource ?? "none"}");

		public void OnCustomerError (int errorCode, string errorMessage) => Console.WriteLine ($"{what} failed: {errorCode} {errorMessage}");
	}

	class SourceListener : Java.Lang.Object, CustomerSession.ISourceRetrievalListener
	{
		readonly string what;

		public SourceListener (string what)
		{
			this.what = what;
		}

		public void OnSourceRetrieved (Source source) => Console.WriteLine ($"{what}: {source.Id} ({source.Type})");

		public void OnSourceError (int errorCode, string errorMessage) => Console.WriteLine ($"{what} failed: {errorCode} {errorMessage}");
	}

	static class Program
	{
		static void Main ()
		{
			var activity = new Activity ();

			// Customer session
			CustomerSession.InitCustomerSession (new KeyProvider ());
			var session = CustomerSession.Instance;
			session.RetrieveCurrentCustomer (new CustomerListener ("customer retrieved"));
			session.AddCustomerSource (activity, "src_visa", Source.Card, new SourceListener ("source added"));
			session.AddCustomerSource (activity, "src_mastercard", Source.Card, new SourceListener ("source added"));
			session.SetCustomerDefaultSource (activity, "src_mastercard", Source.Card, new CustomerListener ("default source set"));
			session.DeleteCustomerSource (activity, "src_visa", new SourceListener ("source deleted"));
			session.DeleteCustomerSource (activity, "src_visa", new SourceListener ("source deleted again"));
			session.SetCustomerShippingInformation (activity, new ShippingInformation ("Ama Mensah", "+228 90 00 00 00", "12 Rue du Commerce, Lomé"));
			session.UpdateCurrentCustomer (new CustomerListener ("customer updated"));
			var shipping = session.CachedCustomer.ShippingInformation;
			Console.WriteLine ($"cached customer ships to: {shipping.Name}, {shipping.Address}");
		}
	}
}
