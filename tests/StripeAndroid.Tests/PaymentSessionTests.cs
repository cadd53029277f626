using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Com.Stripe.Android;
using Com.Stripe.Android.Model;
using Xunit;

namespace StripeAndroid.Tests
{
	public class PaymentSessionTests
	{
		/// <summary>The app's screen hands what the payment screens answer to the session.</summary>
		class CheckoutActivity : Activity
		{
			public PaymentSession Session;
			public readonly List<bool> Handled = new List<bool> ();

			protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
				=> Handled.Add (Session.HandlePaymentData (requestCode, (int) resultCode, data));
		}

		class SessionListener : Java.Lang.Object, PaymentSession.IPaymentSessionListener
		{
			public readonly List<bool> Communicating = new List<bool> ();
			public readonly List<PaymentSessionData> Changes = new List<PaymentSessionData> ();
			public readonly List<(int, string)> Errors = new List<(int, string)> ();

			public void OnCommunicatingStateChanged (bool isCommunicating) => Communicating.Add (isCommunicating);

			public void OnError (int errorCode, string errorMessage) => Errors.Add ((errorCode, errorMessage));

			public void OnPaymentSessionDataChanged (PaymentSessionData data) => Changes.Add (data);
		}

		class CompletionProvider : Java.Lang.Object, IPaymentCompletionProvider
		{
			public readonly List<(string, long)> Charged = new List<(string, long)> ();

			/// <summary>
			/// Charges the cart total plus the shipping total, for example 1200 + 300 = 1500, and
			/// reports success at once.
			/// </summary>
			public void CompletePayment (PaymentSessionData data, IPaymentResultListener listener)
			{
				Charged.Add ((data.SelectedPaymentMethodId, data.CartTotal + data.ShippingTotal));
				listener.OnPaymentResult ("success");
			}
		}

		static PaymentSessionConfig Config (bool shippingMethodRequired = true)
			=> new PaymentSessionConfig.Builder ()
				.SetPrepopulatedShippingInfo (new ShippingInformation ("Afi", "+228 92 00 00 00", "Kpalimé"))
				.SetShippingMethodsRequired (shippingMethodRequired)
				.Build ();

		/// <summary>
		/// Sources are added before the session starts, so the customer it loads already has them.
		/// Session is set before Init so that OnActivityResult can reach it.
		/// </summary>
		static (CheckoutActivity, PaymentSession, SessionListener) Start (string customerId, PaymentSessionConfig config, params string [] sources)
		{
			CustomerSession.InitCustomerSession (KeyProvider.For (customerId));
			var checkout = new CheckoutActivity ();
			foreach (var source in sources)
				CustomerSession.Instance.AddCustomerSource (checkout, source, Source.Card, new SourceListener ());
			var session = new PaymentSession (checkout);
			checkout.Session = session;
			var listener = new SessionListener ();
			Assert.True (session.Init (listener, config));
			return (checkout, session, listener);
		}

		[Fact]
		public void APaymentIsCompletedThroughTheCallersProvider ()
		{
			var config = Config ();
			var (checkout, session, listener) = Start ("cus_pay", config, "src_pay");
			var provider = new CompletionProvider ();

			session.SetCartTotal (1200);
			// Each flow presented ends in a result that the session handles, which gives the two
			// entries in Handled.
			session.PresentPaymentMethodSelection ();
			session.PresentShippingFlow ();
			// The shipping method's 300 becomes the shipping total, added to the cart total of
			// 1200.
			session.PaymentSessionData.ShippingMethod = new ShippingMethod ("Moto", "moto", 300, "xof");
			Assert.True (session.UpdateIsPaymentReadyToCharge (config, session.PaymentSessionData));
			session.CompletePayment (provider);

			Assert.Equal (new [] { true, true }, checkout.Handled);
			Assert.Equal (("src_pay", 1500L), provider.Charged.Single ());
			var last = listener.Changes.Last ();
			Assert.Equal ("success", last.PaymentResult);
			Assert.Equal ("Afi", last.ShippingInformation.Name);
			// Two rounds of communication, each opened and then closed.
			Assert.Equal (new [] { true, false, true, false }, listener.Communicating);
		}

		[Fact]
		public void ACustomerErrorReachesTheSessionListener ()
		{
			// The key fails while Init loads the customer. The error reaches the session listener,
			// and communication still closes.
			CustomerSession.InitCustomerSession (new KeyProvider ((version, keyListener) => keyListener.OnKeyUpdateFailure (500, "no key today")));
			var listener = new SessionListener ();

			new PaymentSession (new Activity ()).Init (listener, Config ());

			Assert.Equal ((500, "no key today"), listener.Errors.Single ());
			Assert.Equal (new [] { true, false }, listener.Communicating);
		}

		[Fact]
		public void ASavedSessionIsRestoredFromItsBundle ()
		{
			var (checkout, session, listener) = Start ("cus_saved", Config (false), "src_saved");
			session.SetCartTotal (700);
			var state = new Bundle ();

			// The state is saved before OnDestroy. The new session reads the cart total and the
			// selected source back from the bundle.
			session.SavePaymentSessionInstanceState (state);
			session.OnDestroy ();
			var restored = new PaymentSession (checkout);
			restored.Init (new SessionListener (), Config (false), state);

			Assert.True (state.ContainsKey (PaymentSession.PaymentSessionDataKey));
			Assert.Equal (700, restored.PaymentSessionData.CartTotal);
			Assert.Equal ("src_saved", restored.PaymentSessionData.SelectedPaymentMethodId);
		}

		[Fact]
		public void ABuildersChainedCallsReturnTheSameBuilder ()
		{
			var builder = new PaymentSessionConfig.Builder ();

			// Each setter returns the same builder.
			Assert.Same (builder, builder.SetShippingInfoRequired (false).SetShippingMethodsRequired (false).SetHiddenShippingInfoFields ("phone", "city"));
			var config = builder.Build ();
			Assert.False (config.IsShippingInfoRequired);
			Assert.Equal (new [] { "phone", "city" }, config.HiddenShippingInfoFields);
		}

		[Fact]
		public void AConfigAndSessionDataComeBackFromAParcel ()
		{
			var config = new PaymentSessionConfig.Builder ().SetOptionalShippingInfoFields ("line2").SetShippingInfoRequired (false).Build ();
			var data = new PaymentSessionData ();
			data.ShippingMethod = new ShippingMethod ("Boat", "boat", 900, "xof");
			var parcel = Parcel.Obtain ();

			config.WriteToParcel (parcel, ParcelableWriteFlags.None);
			data.WriteToParcel (parcel, ParcelableWriteFlags.None);
			// The parcel is rewound and then read in the order it was written: config first, then
			// data.
			parcel.SetDataPosition (0);
			var configCopy = (PaymentSessionConfig) PaymentSessionConfig.Creator.CreateFromParcel (parcel);
			var dataCopy = (PaymentSessionData) PaymentSessionData.Creator.CreateFromParcel (parcel);

			Assert.Equal (new [] { "line2" }, configCopy.OptionalShippingInfoFields);
			Assert.False (configCopy.IsShippingInfoRequired);
			// The shipping total is taken from the shipping method's amount.
			Assert.Equal (900, dataCopy.ShippingTotal);
			Assert.Equal ("Boat", dataCopy.ShippingMethod.Label);
		}
	}
}
