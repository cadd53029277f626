// An example caller of the binding, as a C# app would write it: its own ephemeral key provider and
// listeners, then each job of the binding, printing what comes back.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Com.Stripe.Android;
using Com.Stripe.Android.Exception;
using Com.Stripe.Android.Model;
using Com.Stripe.Android.View;
using Org.Json;

namespace Example
{
	/// <summary>Hands the SDK a key for the app's customer. A real app fetches it from its own server,
	/// which had it from the payment service; here the key is made on the spot.</summary>
	class KeyProvider : Java.Lang.Object, IEphemeralKeyProvider
	{
		public void CreateEphemeralKey (string apiVersion, IEphemeralKeyUpdateListener keyUpdateListener)
		{
			// This is thirty minutes from now in Unix seconds, so a key made at 1700000000 expires
			// at 1700001800.
			var expires = DateTimeOffset.UtcNow.AddMinutes (30).ToUnixTimeSeconds ();
			// The key's JSON names the customer it serves in associated_objects. It is handed over
			// through the listener, not returned.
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

	/// <summary>The app's checkout screen: what the payment screens answer comes back here and is
	/// handed to the payment session.</summary>
	class CheckoutActivity : Activity
	{
		public PaymentSession Session;

		/// <summary>
		/// Every answer from a payment screen goes to Session, so Session must be set before any
		/// screen is shown. Main sets it right after creating the payment session.
		/// </summary>
		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			bool handled = Session.HandlePaymentData (requestCode, (int) resultCode, data);
			Console.WriteLine ($"screen {requestCode} answered {resultCode}, handled: {handled}");
		}
	}

	class SessionListener : Java.Lang.Object, PaymentSession.IPaymentSessionListener
	{
		public void OnCommunicatingStateChanged (bool isCommunicating) => Console.WriteLine ($"  communicating: {isCommunicating}");

		public void OnError (int errorCode, string errorMessage) => Console.WriteLine ($"  session error: {errorCode} {errorMessage}");

		public void OnPaymentSessionDataChanged (PaymentSessionData data)
			=> Console.WriteLine ($"  data: method {data.SelectedPaymentMethodId ?? "none"}, cart {data.CartTotal}, shipping {data.ShippingTotal}"
				+ $" to {data.ShippingInformation?.Name ?? "nobody"}, ready {data.PaymentReadyToCharge}, result {data.PaymentResult}");
	}

	/// <summary>The app's own server charges the payment; here it reports success at once.</summary>
	class CompletionProvider : Java.Lang.Object, IPaymentCompletionProvider
	{
		/// <summary>
		/// No charge is made; the listener hears "success" at once.
		/// </summary>
		public void CompletePayment (PaymentSessionData data, IPaymentResultListener listener)
		{
			Console.WriteLine ($"charging {data.CartTotal + data.ShippingTotal} to {data.SelectedPaymentMethodId}");
			listener.OnPaymentResult ("success");
		}
	}

	class Watcher : Java.Lang.Object, ITextWatcher
	{
		readonly string field;

		public Watcher (string field)
		{
			this.field = field;
		}

		public void AfterTextChanged (IEditable s) => Console.WriteLine ($"  {field} now reads \"{s}\"");

		/// <summary>
		/// Only the text after each change is printed, and the other two callbacks do nothing.
		/// </summary>
		public void BeforeTextChanged (Java.Lang.ICharSequence s, int start, int count, int after) {}

		public void OnTextChanged (Java.Lang.ICharSequence s, int start, int before, int count) {}
	}

	static class Program
	{
		static void Main ()
		{
			// A bare activity serves as the context that the customer session calls require.
			var activity = new Activity ();

			// Customer session
			CustomerSession.InitCustomerSession (new KeyProvider ());
			// Instance is read only after InitCustomerSession has been given the key provider.
			var session = CustomerSession.Instance;
			session.RetrieveCurrentCustomer (new CustomerListener ("customer retrieved"));
			session.AddCustomerSource (activity, "src_visa", Source.Card, new SourceListener ("source added"));
			session.AddCustomerSource (activity, "src_mastercard", Source.Card, new SourceListener ("source added"));
			session.SetCustomerDefaultSource (activity, "src_mastercard", Source.Card, new CustomerListener ("default source set"));
			// The second deletion of the same source shows what comes back for a source already
			// removed.
			session.DeleteCustomerSource (activity, "src_visa", new SourceListener ("source deleted"));
			session.DeleteCustomerSource (activity, "src_visa", new SourceListener ("source deleted again"));
			session.SetCustomerShippingInformation (activity, new ShippingInformation ("Ama Mensah", "+228 90 00 00 00", "12 Rue du Commerce, Lomé"));
			session.UpdateCurrentCustomer (new CustomerListener ("customer updated"));
			// This is read from the cached customer, without another retrieval.
			var shipping = session.CachedCustomer.ShippingInformation;
			Console.WriteLine ($"cached customer ships to: {shipping.Name}, {shipping.Address}");

			// Payment session configuration
			var config = new PaymentSessionConfig.Builder ()
				.SetShippingInfoRequired (true)
				.SetShippingMethodsRequired (true)
				.SetHiddenShippingInfoFields ("phone")
				.SetOptionalShippingInfoFields ("address_line_two")
				.SetPrepopulatedShippingInfo (new ShippingInformation ("Kossi Agbo", "+228 91 00 00 00", "3 Avenue de la Paix, Kara"))
				.Build ();
			Console.WriteLine ($"config: shipping info required {config.IsShippingInfoRequired}, shipping method required {config.IsShippingMethodRequired},"
				+ $" hidden [{string.Join (", ", config.HiddenShippingInfoFields)}], optional [{string.Join (", ", config.OptionalShippingInfoFields)}], ships to {config.PrepopulatedShippingInfo.Name}");
			var parcel = Parcel.Obtain ();
			config.WriteToParcel (parcel, ParcelableWriteFlags.None);
			// The position must be rewound to 0 before reading, because the write left it at the
			// end of the data.
			parcel.SetDataPosition (0);
			var copy = (PaymentSessionConfig) PaymentSessionConfig.Creator.CreateFromParcel (parcel);
			Console.WriteLine ($"config read back from a parcel: hidden [{string.Join (", ", copy.HiddenShippingInfoFields)}], ships to {copy.PrepopulatedShippingInfo.Name}");

			// Payment session
			var checkout = new CheckoutActivity ();
			// The activity and the session refer to each other. The session is built on the
			// activity, and the activity forwards screen answers to it.
			var payment = new PaymentSession (checkout);
			checkout.Session = payment;
			Console.WriteLine ($"payment session started: {payment.Init (new SessionListener (), config)}");
			payment.SetCartTotal (2500);
			payment.PresentPaymentMethodSelection ();
			payment.PresentShippingFlow ();
			var data = payment.PaymentSessionData;
			// The shipping method is set on the session's data by hand. Readiness is then checked
			// against the config, which requires one.
			data.ShippingMethod = new ShippingMethod ("Express", "express", 500, "xof");
			Console.WriteLine ($"ready to charge with {data.ShippingMethod.Label} shipping: {payment.UpdateIsPaymentReadyToCharge (config, data)}");
			payment.CompletePayment (new CompletionProvider ());
			var state = new Bundle ();
			// State is saved before OnDestroy, then handed to a new session on the same activity,
			// which Init restores from.
			payment.SavePaymentSessionInstanceState (state);
			payment.OnDestroy ();
			var restored = new PaymentSession (checkout);
			restored.Init (new SessionListener (), config, state);
			Console.WriteLine ($"session restored from its saved state: method {restored.PaymentSessionData.SelectedPaymentMethodId}, result {restored.PaymentSessionData.PaymentResult}");
			// A fresh parcel is used, not the one already read from.
			parcel = Parcel.Obtain ();
			data.WriteToParcel (parcel, ParcelableWriteFlags.None);
			parcel.SetDataPosition (0);
			var dataCopy = (PaymentSessionData) PaymentSessionData.Creator.CreateFromParcel (parcel);
			Console.WriteLine ($"data read back from a parcel: cart {dataCopy.CartTotal}, shipping {dataCopy.ShippingTotal}, result {dataCopy.PaymentResult}");

			// Request options
			Console.WriteLine (RequestOptions.Builder ("pk_test_example", RequestOptions.TypeJson).Build ());
			Console.WriteLine (RequestOptions.Builder ("pk_test_example", "acct_connected", RequestOptions.TypeQuery).Build ());
			try {
				// The catch expects a secret key to be refused with a PermissionException.
				RequestOptions.Builder ("sk_test_secret").Build ();
			} catch (PermissionException e) {
				Console.WriteLine ($"refused: {e.StatusCode.IntValue ()} {e.Message} ({e.RequestId})");
			}
			try {
				// Builds repeat until a RateLimitException ends the loop. If none comes, thirty
				// builds pass silently.
				for (int i = 0; i < 30; i++)
					RequestOptions.Builder ("pk_test_busy").Build ();
			} catch (RateLimitException e) {
				Console.WriteLine ($"refused: {e.StatusCode.IntValue ()} {e.Message}");
			}

			// Models
			var bank = BankAccount.FromJson (new JSONObject ("{\"object\": \"bank_account\", \"account_holder_name\": \"Ama Mensah\", \"account_holder_type\": \"individual\","
				+ " \"bank_name\": \"Banque Atlantique Togo\", \"country\": \"TG\", \"currency\": \"xof\", \"fingerprint\": \"fp_ama_checking\", \"last4\": \"6789\", \"routing_number\": \"123456780\"}"));
			Console.WriteLine ($"bank account: {bank.AccountHolderName} ({bank.AccountHolderType}), {bank.BankName} ****{bank.Last4}, routing {bank.RoutingNumber}, {bank.CountryCode} {bank.Currency}");
			// The setters return the account, so they chain.
			bank.SetAccountHolderName ("Ama K. Mensah").SetAccountHolderType (BankAccount.TypeCompany);
			// The null fallback covers a type name the binding does not map.
			Console.WriteLine ($"bank account renamed: {bank.AccountHolderName} ({bank.AccountHolderType}); \"business\" reads as {BankAccount.AsBankAccountType ("business") ?? "no type"}");
			var typed = new BankAccount ("000123456789", "TG", "xof", "123456780");
			// Java's Date takes Unix milliseconds, and the used flag is a boxed Java boolean.
			var bankToken = new Token ("tok_bank", false, new Java.Util.Date (DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ()), new Java.Lang.Boolean (false), typed);
			Console.WriteLine ($"token {bankToken.Id} ({bankToken.Type}) for account ****{bankToken.BankAccount.Last4}, used {bankToken.Used}");
			var token = Token.FromString ("{\"id\": \"tok_card\", \"object\": \"token\", \"type\": \"card\", \"livemode\": false, \"used\": true, \"created\": 1700000000,"
				+ " \"card\": {\"brand\": \"Visa\", \"last4\": \"2159\", \"exp_month\": 12, \"exp_year\": 2030}}");
			Console.WriteLine ($"token {token.Id} ({token.Type}) for {token.Card.Brand} ****{token.Card.Last4} {token.Card.ExpMonth}/{token.Card.ExpYear}, used {token.Used}, created {token.Created}");
			// The null-conditional covers FromString returning no token for text that is not JSON.
			Console.WriteLine ($"a token from text that is not JSON: {Token.FromString ("not json")?.Id ?? "none"}");

			// Card views
			var widget = new CardMultilineWidget (checkout);
			widget.CardComplete += (sender, e) => Console.WriteLine ("  card number complete");
			widget.ExpirationComplete += (sender, e) => Console.WriteLine ("  expiry complete");
			widget.CvcComplete += (sender, e) => Console.WriteLine ("  cvc complete");
			widget.PostalCodeComplete += (sender, e) => Console.WriteLine ("  postal code complete");
			widget.FocusChange += (sender, e) => Console.WriteLine ($"  focus on {e.P0}");
			widget.SetCardNumberTextWatcher (new Watcher ("card number"));
			Console.WriteLine ("typing a card:");
			// The strings go to children 0 to 3 in order: number, expiry, CVC, postal code. This
			// depends on the widget's child order.
			var fields = new [] { "4666 1760 3137 2159", "12/30", "123", "BP 1234" };
			for (int i = 0; i < fields.Length; i++)
				((StripeEditText) widget.GetChildAt (i)).Text = fields [i];
			var card = widget.Card;
			Console.WriteLine ($"card typed: {card.Brand} ****{card.Last4} {card.ExpMonth}/{card.ExpYear}, postal code {card.AddressZip}; all fields valid: {widget.ValidateAllFields ()}");
			widget.Clear ();
			// After Clear the widget may have no card, hence the null-conditional.
			Console.WriteLine ($"cleared: all fields valid: {widget.ValidateAllFields ()}, number shows an error: {((StripeEditText) widget.GetChildAt (0)).ShouldShowError}, card: {widget.Card?.Last4 ?? "none"}");
			var edit = new StripeEditText (checkout);
			// 0xFFFF0000 exceeds int.MaxValue, so unchecked turns opaque red in ARGB into -65536.
			edit.SetErrorColor (unchecked ((int) 0xFFFF0000));
			edit.ShouldShowError = true;
			Console.WriteLine ($"edit text showing an error: colour {edit.CurrentTextColor:X8} (default error colour {edit.DefaultErrorColorInt:X8})");
			edit.ShouldShowError = false;
			Console.WriteLine ($"edit text without error: colour {edit.CurrentTextColor:X8}, the cached colour {edit.CachedColorStateList.DefaultColor:X8}");

			// Exceptions
			var permission = new PermissionException ("Only publishable keys here", "req_example", new Java.Lang.Integer (403));
			// There is no underlying cause, so the Throwable is null.
			var rateLimit = new RateLimitException ("Slow down", "amount", "req_busy", new Java.Lang.Integer (429), null);
			Console.WriteLine ($"{permission}; request {permission.RequestId}, status {permission.StatusCode.IntValue ()}");
			Console.WriteLine ($"{rateLimit}; param {rateLimit.Param}");
		}
	}
}
