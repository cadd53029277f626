// Stands in for the payment SDK's Java side of the customer session: CustomerSession, its ephemeral key
// manager and key update listener, and the Customer, Source and ShippingInformation models. The session
// asks the caller's EphemeralKeyProvider for a key (createEphemeralKey with a key update listener),
// checks the key (its customer, its expiry) and then works on that customer as the payment service
// (PaymentService) keeps it, answering the caller's listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Android.Runtime.Sdk
{
	static class CustomerSession
	{
		const string Session = "com/stripe/android/CustomerSession";
		const string ApiVersion = "2018-01-01";
		const string OnError = "(ILjava/lang/String;)V";
		static JObject instance;

		/// <summary>Operations waiting for a key, each with the listener that hears of a failure.</summary>
		sealed class Pending
		{
			public object Listener;
			public Action<JObject> Run;
		}

		public static void Define ()
		{
			Jvm.Define (Session)
				.Init ("(Lcom/stripe/android/EphemeralKeyProvider;)V", (self, a) => self
					.Set ("keyManager", Jvm.New ("com/stripe/android/EphemeralKeyManager", "(Lcom/stripe/android/EphemeralKeyProvider;Lcom/stripe/android/CustomerSession;)V", a [0], self))
					.Set ("pending", new List<Pending> ())
					.Set ("productUsage", new HashSet<string> ()))
				.Static ("initCustomerSession", "(Lcom/stripe/android/EphemeralKeyProvider;)V", a => {
					instance = Jvm.New (Session, "(Lcom/stripe/android/EphemeralKeyProvider;)V", a [0]);
					return null;
				})
				.Static ("getInstance", "()Lcom/stripe/android/CustomerSession;", a => instance
					?? throw Jvm.Throwable ("java/lang/IllegalStateException", "(Ljava/lang/String;)V", "The customer session is not initialized: call initCustomerSession first."))
				.Static ("endCustomerSession", "()V", a => instance = null)
				.Method ("getCachedCustomer", "()Lcom/stripe/android/model/Customer;", (self, a) => ((JObject) self).Get<JObject> ("customer"))
				.Method ("retrieveCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V", (self, a)
					=> WithKey ((JObject) self, false, a [0], customer => Jvm.Call (a [0], "onCustomerRetrieved", "(Lcom/stripe/android/model/Customer;)V", customer)))
				.Method ("updateCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V", (self, a)
					=> WithKey ((JObject) self, true, a [0], customer => Jvm.Call (a [0], "onCustomerRetrieved", "(Lcom/stripe/android/model/Customer;)V", customer)))
				.Method ("addCustomerSource", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/stripe/android/CustomerSession$SourceRetrievalListener;)V", (self, a)
					=> WithKey ((JObject) self, false, a [3], customer => {
						var source = PaymentService.Attach (customer, (string) a [1], (string) a [2]);
						Jvm.Call (a [3], "onSourceRetrieved", "(Lcom/stripe/android/model/Source;)V", source);
					}))
				.Method ("deleteCustomerSource", "(Landroid/content/Context;Ljava/lang/String;Lcom/stripe/android/CustomerSession$SourceRetrievalListener;)V", (self, a)
					=> WithKey ((JObject) self, false, a [2], customer => {
						var source = PaymentService.Detach (customer, (string) a [1]);
						Jvm.Call (a [2], "onSourceRetrieved", "(Lcom/stripe/android/model/Source;)V", source);
					}))
				.Method ("setCustomerDefaultSource", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V", (self, a)
					=> WithKey ((JObject) self, false, a [3], customer => {
						PaymentService.SetDefault (customer, (string) a [1], (string) a [2]);
						Jvm.Call (a [3], "onCustomerRetrieved", "(Lcom/stripe/android/model/Customer;)V", customer);
					}))
				.Method ("setCustomerShippingInformation", "(Landroid/content/Context;Lcom/stripe/android/model/ShippingInformation;)V", (self, a)
					=> WithKey ((JObject) self, false, null, customer => customer.Set ("shippingInformation", a [1])))
				.Method ("addProductUsageTokenIfValid", "(Ljava/lang/String;)V", (self, a) => {
					if (!string.IsNullOrEmpty ((string) a [0]))
						((JObject) self).Get<HashSet<string>> ("productUsage").Add ((string) a [0]);
					return null;
				})
				// A key that could not be had fails every operation waiting for it.
				.Method ("onKeyError", OnError, (self, a) => {
					var session = (JObject) self;
					var failed = session.Get<List<Pending>> ("pending").ToList ();
					session.Get<List<Pending>> ("pending").Clear ();
					foreach (var operation in failed)
						if (operation.Listener != null)
							Jvm.Call (operation.Listener, "onError", OnError, a [0], a [1]);
					return null;
				});

			// The key manager keeps the customer's ephemeral key and asks the provider for a new one.
			Jvm.Define ("com/stripe/android/EphemeralKeyManager")
				.Init ("(Lcom/stripe/android/EphemeralKeyProvider;Lcom/stripe/android/CustomerSession;)V", (self, a) => self.Set ("provider", a [0]).Set ("session", a [1]));
			Jvm.Define ("com/stripe/android/EphemeralKeyManager$KeyUpdateListener").Implements ("com/stripe/android/EphemeralKeyUpdateListener")
				.Init ("(Lcom/stripe/android/EphemeralKeyManager;)V", (self, a) => self.Set ("manager", a [0]))
				.Method ("onKeyUpdate", "(Ljava/lang/String;)V", (self, a) => KeyUpdate (((JObject) self).Get<JObject> ("manager"), (string) a [0]))
				.Method ("onKeyUpdateFailure", OnError, (self, a) => Jvm.Call (((JObject) self).Get<JObject> ("manager").Get<JObject> ("session"), "onKeyError", OnError, a [0], a [1]));

			Jvm.Define ("com/stripe/android/model/Customer")
				.Init ("(Ljava/lang/String;)V", (self, a) => self.Set ("id", a [0]).Set ("sources", new List<object> ()))
				.Method ("getId", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("id"))
				.Method ("getDefaultSource", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("defaultSource"))
				.Method ("getSources", "()Ljava/util/List;", (self, a) => Framework.List (((JObject) self).Get<List<object>> ("sources")))
				.Method ("getShippingInformation", "()Lcom/stripe/android/model/ShippingInformation;", (self, a) => ((JObject) self).Get<JObject> ("shippingInformation"));
			Jvm.DefineInterface ("com/stripe/android/model/StripePaymentSource")
				.Abstract ("getId", "()Ljava/lang/String;");
			Jvm.Define ("com/stripe/android/model/Source").Implements ("com/stripe/android/model/StripePaymentSource")
				.Init ("(Ljava/lang/String;Ljava/lang/String;)V", (self, a) => self.Set ("id", a [0]).Set ("type", a [1]))
				.Method ("getId", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("id"))
				.Method ("getType", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("type"));
			Jvm.Define ("com/stripe/android/model/ShippingInformation").Implements ("android/os/Parcelable")
				.Init ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", (self, a) => self.Set ("name", a [0]).Set ("phone", a [1]).Set ("address", a [2]))
				.Method ("getName", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("name"))
				.Method ("getPhone", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("phone"))
				.Method ("getAddress", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("address"))
				.Method ("describeContents", "()I", (self, a) => 0)
				.Method ("writeToParcel", "(Landroid/os/Parcel;I)V", (self, a) => {
					foreach (var field in new [] { "name", "phone", "address" })
						Framework.Write ((JObject) a [0], ((JObject) self).Get<string> (field));
					return null;
				});
		}

		/// <summary>Runs an operation on the key's customer: at once with a key still valid, else once the
		/// provider has given a new key (asked for once for all the operations that wait).</summary>
		static object WithKey (JObject session, bool freshKey, object listener, Action<JObject> run)
		{
			var manager = session.Get<JObject> ("keyManager");
			var key = manager.Get<JToken> ("key");
			// A key counts as valid here up to the second it expires, whereas the SDK's key
			// manager asks for a new one a buffer of seconds earlier.
			if (!freshKey && key != null && DateTimeOffset.FromUnixTimeSeconds ((long) key ["expires"]) > DateTimeOffset.UtcNow) {
				Run (session, key, new Pending { Listener = listener, Run = run });
				return null;
			}
			var pending = session.Get<List<Pending>> ("pending");
			pending.Add (new Pending { Listener = listener, Run = run });
			if (pending.Count == 1) {
				var keyListener = Jvm.New ("com/stripe/android/EphemeralKeyManager$KeyUpdateListener", "(Lcom/stripe/android/EphemeralKeyManager;)V", manager);
				Jvm.Call (manager.Get<JObject> ("provider"), "createEphemeralKey", "(Ljava/lang/String;Lcom/stripe/android/EphemeralKeyUpdateListener;)V", ApiVersion, keyListener);
			}
			return null;
		}

		/// <summary>An operation the service refuses is reported to its listener's onError.</summary>
		static void Run (JObject session, JToken key, Pending operation)
		{
			var customer = PaymentService.Customer ((string) key ["associated_objects"].First (o => (string) o ["type"] == "customer") ["id"]);
			try {
				operation.Run (customer);
			} catch (PaymentService.Refused refused) {
				if (operation.Listener != null)
					Jvm.Call (operation.Listener, "onError", OnError, refused.Code, refused.Message);
			}
			session.Set ("customer", customer);
		}

		/// <summary>The provider's raw key: the JSON the caller's server had from the payment service.</summary>
		static object KeyUpdate (JObject manager, string rawKey)
		{
			var session = manager.Get<JObject> ("session");
			JToken key;
			try {
				key = JToken.Parse (rawKey ?? "");
				if ((string) key ["secret"] is not string secret || !secret.StartsWith ("ek_")
						|| key ["expires"]?.Type != JTokenType.Integer
						|| key ["associated_objects"]?.FirstOrDefault (o => (string) o ["type"] == "customer") == null)
					throw new FormatException ("an ephemeral key needs a secret (ek_...), an expiry and the customer it is for");
			} catch (System.Exception e) when (e is FormatException || e is Newtonsoft.Json.JsonException || e is InvalidCastException || e is ArgumentException) {
				return Jvm.Call (session, "onKeyError", OnError, 400, "Invalid ephemeral key: " + e.Message);
			}
			if (DateTimeOffset.FromUnixTimeSeconds ((long) key ["expires"]) <= DateTimeOffset.UtcNow)
				return Jvm.Call (session, "onKeyError", OnError, 401, "The ephemeral key has expired.");
			manager.Set ("key", key);
			var waiting = session.Get<List<Pending>> ("pending").ToList ();
			session.Get<List<Pending>> ("pending").Clear ();
			foreach (var operation in waiting)
				Run (session, key, operation);
			return null;
		}
	}
}
