// Stands in for the payment SDK's Java-side models and request options: BankAccount, Token, Card,
// ShippingMethod (read from JSON through org.json, which hands on to Newtonsoft.Json) and RequestOptions
// with its builder. Building request options is where the stand-in payment service checks the key:
// only a publishable key may make requests from a device (else PermissionException), and one key may
// make at most RequestsPerSecond requests a second (else RateLimitException).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Android.Runtime.Sdk
{
	static class Models
	{
		const string Model = "com/stripe/android/model/";
		const string String = "Ljava/lang/String;";
		public const int RequestsPerSecond = 25;
		static readonly Dictionary<string, Queue<DateTime>> requests = new Dictionary<string, Queue<DateTime>> ();
		static int requestCount;

		static readonly (string Field, string Getter, string Json) [] bankAccountFields = {
			("accountHolderName", "getAccountHolderName", "account_holder_name"), ("accountHolderType", "getAccountHolderType", "account_holder_type"),
			("bankName", "getBankName", "bank_name"), ("countryCode", "getCountryCode", "country"), ("currency", "getCurrency", "currency"),
			("fingerprint", "getFingerprint", "fingerprint"), ("last4", "getLast4", "last4"), ("routingNumber", "getRoutingNumber", "routing_number"),
			("accountNumber", "getAccountNumber", "account_number"),
		};

		public static void Define ()
		{
			var bankAccount = Jvm.Define (Model + "BankAccount")
				.Init ("(" + String + String + String + String + ")V", (self, a) => self.Set ("accountNumber", a [0]).Set ("countryCode", a [1]).Set ("currency", a [2])
					.Set ("routingNumber", a [3]).Set ("last4", ((string) a [0])?.Length >= 4 ? ((string) a [0]).Substring (((string) a [0]).Length - 4) : null))
				.Init ("(" + string.Concat (Enumerable.Repeat (String, 8)) + ")V", (self, a) => {
					for (int i = 0; i < 8; i++)
						self.Set (bankAccountFields [i].Field, a [i]);
				})
				.Method ("setAccountHolderName", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;", (self, a) => ((JObject) self).Set ("accountHolderName", a [0]))
				.Method ("setAccountHolderType", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;", (self, a) => ((JObject) self).Set ("accountHolderType", a [0]))
				.Static ("asBankAccountType", "(Ljava/lang/String;)Ljava/lang/String;", a => AsBankAccountType ((string) a [0]))
				.Static ("fromJson", "(Lorg/json/JSONObject;)Lcom/stripe/android/model/BankAccount;", a => BankAccount (((JObject) a [0])?.Get<JToken> ("json")))
				.Static ("fromString", "(Ljava/lang/String;)Lcom/stripe/android/model/BankAccount;", a => BankAccount (Parse ((string) a [0])));
			foreach (var field in bankAccountFields)
				bankAccount.Method (field.Getter, "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> (field.Field));

			Jvm.Define (Model + "Card")
				.Init ("(Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/String;)V", (self, a) => {
					var number = (string) a [0];
					self.Set ("last4", number.Substring (number.Length - 4)).Set ("brand", Brand (number)).Set ("expMonth", a [1]).Set ("expYear", a [2]).Set ("cvc", a [3]);
				})
				.Method ("getLast4", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("last4"))
				.Method ("getBrand", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("brand"))
				.Method ("getExpMonth", "()Ljava/lang/Integer;", (self, a) => ((JObject) self).Get<JObject> ("expMonth"))
				.Method ("getExpYear", "()Ljava/lang/Integer;", (self, a) => ((JObject) self).Get<JObject> ("expYear"))
				.Method ("getAddressZip", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("addressZip"));

			Jvm.Define (Model + "Token").Implements (Model + "StripePaymentSource")
				.Init ("(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/BankAccount;)V", (self, a)
					=> Token (self, a [0], "bank_account", a [1], a [2], a [3]).Set ("bankAccount", a [4]))
				.Init ("(Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;Lcom/stripe/android/model/Card;)V", (self, a)
					=> Token (self, a [0], "card", a [1], a [2], a [3]).Set ("card", a [4]))
				.Init ("(Ljava/lang/String;Ljava/lang/String;ZLjava/util/Date;Ljava/lang/Boolean;)V", (self, a) => Token (self, a [0], a [1], a [2], a [3], a [4]))
				.Method ("getId", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("id"))
				.Method ("getType", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("type"))
				.Method ("getLivemode", "()Z", (self, a) => ((JObject) self).Get<bool> ("livemode"))
				.Method ("getCreated", "()Ljava/util/Date;", (self, a) => ((JObject) self).Get<JObject> ("created"))
				.Method ("getUsed", "()Z", (self, a) => ((JObject) self).Get<JObject> ("used")?.Get<bool> ("value") ?? false)
				.Method ("getBankAccount", "()Lcom/stripe/android/model/BankAccount;", (self, a) => ((JObject) self).Get<JObject> ("bankAccount"))
				.Method ("getCard", "()Lcom/stripe/android/model/Card;", (self, a) => ((JObject) self).Get<JObject> ("card"))
				.Static ("fromJson", "(Lorg/json/JSONObject;)Lcom/stripe/android/model/Token;", a => Token (((JObject) a [0])?.Get<JToken> ("json")))
				.Static ("fromString", "(Ljava/lang/String;)Lcom/stripe/android/model/Token;", a => Token (Parse ((string) a [0])));

			Jvm.Define (Model + "ShippingMethod").Implements ("android/os/Parcelable")
				.Init ("(Ljava/lang/String;Ljava/lang/String;JLjava/lang/String;)V", (self, a) => self.Set ("label", a [0]).Set ("identifier", a [1]).Set ("amount", a [2]).Set ("currency", a [3]))
				.Method ("getLabel", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("label"))
				.Method ("getIdentifier", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("identifier"))
				.Method ("getAmount", "()J", (self, a) => ((JObject) self).Get<long> ("amount"))
				.Method ("getCurrency", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("currency"));

			const string Options = "com/stripe/android/RequestOptions";
			const string Builder = "Lcom/stripe/android/RequestOptions$RequestOptionsBuilder;";
			Jvm.Define (Options)
				.Static ("builder", "(Ljava/lang/String;)" + Builder, a => OptionsBuilder (a [0], null, "source"))
				.Static ("builder", "(Ljava/lang/String;Ljava/lang/String;)" + Builder, a => OptionsBuilder (a [0], null, a [1]))
				.Static ("builder", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)" + Builder, a => OptionsBuilder (a [0], a [1], a [2]))
				.Method ("toString", "()Ljava/lang/String;", (self, a) => {
					var options = (JObject) self;
					return "RequestOptions(key " + options.Get<string> ("key") + ", type " + options.Get<string> ("requestType")
						+ (options.Get<string> ("account") is string account ? ", account " + account : "") + ")";
				});
			Jvm.Define (Options + "$RequestOptionsBuilder")
				.Method ("build", "()Lcom/stripe/android/RequestOptions;", (self, a) => {
					var builder = (JObject) self;
					var key = builder.Get<string> ("key") ?? "";
					var requestId = "req_" + ++requestCount;
					// The SDK's own builder only gathers the options. Here building also refuses
					// any key not starting with pk_ and, for each key, a 26th build within one
					// second. Every call counts toward the request id, refused or not.
					if (!key.StartsWith ("pk_"))
						throw Exceptions.Permission ("This key may not make requests from a device: use a publishable key (pk_...).", requestId);
					if (!requests.TryGetValue (key, out var times))
						requests [key] = times = new Queue<DateTime> ();
					var now = DateTime.UtcNow;
					while (times.Count > 0 && now - times.Peek () >= TimeSpan.FromSeconds (1))
						times.Dequeue ();
					if (times.Count >= RequestsPerSecond)
						throw Exceptions.RateLimit ("Too many requests with this key: at most " + RequestsPerSecond + " a second.", requestId);
					times.Enqueue (now);
					var options = Jvm.Allocate (Jvm.Class (Options));
					foreach (var field in builder.Fields)
						options.Set (field.Key, field.Value);
					return options;
				});
		}

		static JObject OptionsBuilder (object key, object account, object requestType)
			=> Jvm.Allocate (Jvm.Class ("com/stripe/android/RequestOptions$RequestOptionsBuilder")).Set ("key", key).Set ("account", account).Set ("requestType", requestType);

		static JToken Parse (string json)
		{
			try {
				return JToken.Parse (json ?? "");
			} catch (Newtonsoft.Json.JsonException) {
				return null;
			}
		}

		static string AsBankAccountType (string possibleAccountType)
			=> possibleAccountType == "company" || possibleAccountType == "individual" ? possibleAccountType : null;

		/// <summary>A bank account from its JSON, or null when the JSON is not one.</summary>
		static JObject BankAccount (JToken json)
		{
			if (json is not Newtonsoft.Json.Linq.JObject fields || (string) fields ["object"] is string kind && kind != "bank_account")
				return null;
			var account = Jvm.Allocate (Jvm.Class (Model + "BankAccount"));
			foreach (var field in bankAccountFields)
				account.Set (field.Field, fields [field.Json]?.Type == JTokenType.String ? (string) fields [field.Json] : null);
			return account.Set ("accountHolderType", AsBankAccountType (account.Get<string> ("accountHolderType")));
		}

		/// <summary>A token from its JSON (with its card or bank account), or null when the JSON is not one.</summary>
		static JObject Token (JToken json)
		{
			if (json is not Newtonsoft.Json.Linq.JObject fields || (string) fields ["object"] != "token" || (string) fields ["id"] is not string id || (string) fields ["type"] is not string type)
				return null;
			var created = Jvm.New ("java/util/Date", "(J)V", ((long?) fields ["created"] ?? 0) * 1000);
			var used = Jvm.New ("java/lang/Boolean", "(Z)V", (bool?) fields ["used"] ?? false);
			var token = Token (Jvm.Allocate (Jvm.Class (Model + "Token")), id, type, (bool?) fields ["livemode"] ?? false, created, used);
			token.Set ("bankAccount", BankAccount (fields ["bank_account"]));
			if (fields ["card"] is Newtonsoft.Json.Linq.JObject card) {
				token.Set ("card", Jvm.Allocate (Jvm.Class (Model + "Card")).Set ("last4", (string) card ["last4"]).Set ("brand", (string) card ["brand"])
					.Set ("expMonth", Framework.Integer ((int?) card ["exp_month"])).Set ("expYear", Framework.Integer ((int?) card ["exp_year"]))
					.Set ("addressZip", (string) card ["address_zip"]));
			}
			return token;
		}

		static JObject Token (JObject token, object id, object type, object livemode, object created, object used)
			=> token.Set ("id", id).Set ("type", type).Set ("livemode", livemode).Set ("created", created).Set ("used", used);

		/// <summary>The card network a number belongs to, by its leading digits.</summary>
		public static string Brand (string number)
		{
			// Only four networks are told apart here, so JCB and Diners Club numbers come out
			// Unknown, though the SDK names them. A non-digit among the first two or four
			// characters throws FormatException here, where the SDK's card gives a brand.
			if (number.StartsWith ("4"))
				return "Visa";
			if (number.StartsWith ("34") || number.StartsWith ("37"))
				return "American Express";
			if (number.Length >= 2 && int.Parse (number.Substring (0, 2)) is >= 51 and <= 55 || number.Length >= 4 && int.Parse (number.Substring (0, 4)) is >= 2221 and <= 2720)
				return "MasterCard";
			if (number.StartsWith ("6011") || number.StartsWith ("65"))
				return "Discover";
			return "Unknown";
		}
	}
}
