using System.Linq;
using Android.App;
using Com.Stripe.Android;
using Com.Stripe.Android.Model;
using Xunit;

namespace StripeAndroid.Tests
{
	public class CustomerSessionTests
	{
		[Fact]
		public void CustomerSessionKeepsTheCustomersSources ()
		{
			var activity = new Activity ();
			// InitCustomerSession replaces a static instance that every test shares. That is why
			// the assembly runs its tests one at a time.
			CustomerSession.InitCustomerSession (KeyProvider.For ("cus_job"));
			var session = CustomerSession.Instance;
			var retrieved = new CustomerListener ();
			var added = new SourceListener ();
			var deleted = new SourceListener ();
			var defaulted = new CustomerListener ();

			session.RetrieveCurrentCustomer (retrieved);
			session.AddCustomerSource (activity, "src_a", Source.Card, added);
			session.AddCustomerSource (activity, "src_b", Source.Sofort, added);
			session.SetCustomerDefaultSource (activity, "src_b", Source.Sofort, defaulted);
			// This runs after src_b became the default, so the cached customer is left with src_b
			// only.
			session.DeleteCustomerSource (activity, "src_a", deleted);
			session.SetCustomerShippingInformation (activity, new ShippingInformation ("Kofi", "+228 90 11 22 33", "Lomé"));

			Assert.Equal ("cus_job", retrieved.Customers.Single ().Id);
			Assert.Equal (new [] { "src_a", "src_b" }, added.Sources.Select (s => s.Id));
			Assert.Equal ("src_b", defaulted.Customers.Single ().DefaultSource);
			Assert.Equal ("src_a", deleted.Sources.Single ().Id);
			// The cached customer reflects every change made through the session.
			var cached = session.CachedCustomer;
			Assert.Equal (new [] { "src_b" }, cached.Sources.Select (s => s.Id));
			Assert.Equal ("src_b", cached.DefaultSource);
			Assert.Equal ("Kofi", cached.ShippingInformation.Name);
		}

		[Fact]
		public void TheProviderGetsAJavaListenerThroughItsInvoker ()
		{
			var provider = KeyProvider.For ("cus_invoker");
			CustomerSession.InitCustomerSession (provider);
			var retrieved = new CustomerListener ();

			CustomerSession.Instance.RetrieveCurrentCustomer (retrieved);

			// The provider is handed a Java listener wrapped in the binding's invoker, not a
			// managed object.
			Assert.Equal ("IEphemeralKeyUpdateListenerInvoker", provider.Asked.Single ().GetType ().Name);
			Assert.Equal ("cus_invoker", retrieved.Customers.Single ().Id);
		}

		[Fact]
		public void AKeyUpdateFailureReachesTheListenersError ()
		{
			// The failure's code and message pass unchanged to the retrieval listener.
			CustomerSession.InitCustomerSession (new KeyProvider ((version, listener) => listener.OnKeyUpdateFailure (503, "key server down")));
			var retrieved = new CustomerListener ();

			CustomerSession.Instance.RetrieveCurrentCustomer (retrieved);

			Assert.Empty (retrieved.Customers);
			Assert.Equal ((503, "key server down"), retrieved.Errors.Single ());
		}

		[Fact]
		public void ARefusedSourceReachesTheSourceListenersError ()
		{
			var activity = new Activity ();
			CustomerSession.InitCustomerSession (KeyProvider.For ("cus_refused"));
			var listener = new SourceListener ();

			CustomerSession.Instance.DeleteCustomerSource (activity, "src_never_added", listener);
			CustomerSession.Instance.AddCustomerSource (activity, "src_odd", "carrier_pigeon", listener);

			Assert.Empty (listener.Sources);
			// Errors arrive in call order: 404 for the unknown source, then 400 for the unknown
			// source type.
			Assert.Equal (new [] { 404, 400 }, listener.Errors.Select (e => e.Item1));
		}

		[Fact]
		public void EndingTheSessionLeavesNoInstance ()
		{
			CustomerSession.InitCustomerSession (KeyProvider.For ("cus_end"));
			CustomerSession.EndCustomerSession ();

			// Once the session has ended, reading Instance throws a Java exception.
			Assert.ThrowsAny<Java.Lang.Exception> (() => CustomerSession.Instance);
		}
	}
}
