// Stands in for the payment service that the SDK's Java side talks to: it keeps the customers, the
// sources attached to them and their default source in memory, charges nothing and makes no network
// call. What it refuses it answers with an HTTP-like code and a message.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime.Sdk
{
	static class PaymentService
	{
		static readonly string [] sourceTypes = { "alipay", "bancontact", "card", "giropay", "ideal", "p24", "sepa_debit", "sofort", "three_d_secure", "unknown" };
		static readonly Dictionary<string, JObject> customers = new Dictionary<string, JObject> ();
		static readonly Dictionary<string, JObject> sources = new Dictionary<string, JObject> ();

		public sealed class Refused : System.Exception
		{
			public readonly int Code;

			public Refused (int code, string message) : base (message)
			{
				Code = code;
			}
		}

		/// <summary>The customer an ephemeral key was made for, as the service keeps it.</summary>
		public static JObject Customer (string id)
		{
			if (!customers.TryGetValue (id, out var customer))
				customers [id] = customer = Jvm.New ("com/stripe/android/model/Customer", "(Ljava/lang/String;)V", id);
			return customer;
		}

		static List<object> Sources (JObject customer) => customer.Get<List<object>> ("sources");

		static JObject Attached (JObject customer, string sourceId)
			=> Sources (customer).Cast<JObject> ().FirstOrDefault (s => s.Get<string> ("id") == sourceId)
				?? throw new Refused (404, "No such source on customer " + customer.Get<string> ("id") + ": " + sourceId);

		/// <summary>Attaches a source; a customer's first source becomes its default.</summary>
		public static JObject Attach (JObject customer, string sourceId, string sourceType)
		{
			if (string.IsNullOrEmpty (sourceId))
				throw new Refused (400, "A source id is required.");
			if (!sourceTypes.Contains (sourceType))
				throw new Refused (400, "Unknown source type: " + sourceType);
			if (!sources.TryGetValue (sourceId, out var source))
				sources [sourceId] = source = Jvm.New ("com/stripe/android/model/Source", "(Ljava/lang/String;Ljava/lang/String;)V", sourceId, sourceType);
			else if (source.Get<string> ("type") != sourceType)
				throw new Refused (400, "Source " + sourceId + " is of type " + source.Get<string> ("type") + ", not " + sourceType);
			if (!Sources (customer).Contains (source))
				Sources (customer).Add (source);
			if (customer.Get<string> ("defaultSource") == null)
				customer.Set ("defaultSource", sourceId);
			return source;
		}

		/// <summary>Detaches a source; if it was the default, the next one left (if any) becomes the default.</summary>
		public static JObject Detach (JObject customer, string sourceId)
		{
			var source = Attached (customer, sourceId);
			Sources (customer).Remove (source);
			if (customer.Get<string> ("defaultSource") == sourceId)
				customer.Set ("defaultSource", Sources (customer).Cast<JObject> ().FirstOrDefault ()?.Get<string> ("id"));
			return source;
		}

		public static void SetDefault (JObject customer, string sourceId, string sourceType)
		{
			var source = Attached (customer, sourceId);
			if (source.Get<string> ("type") != sourceType)
				throw new Refused (400, "Source " + sourceId + " is of type " + source.Get<string> ("type") + ", not " + sourceType);
			customer.Set ("defaultSource", sourceId);
		}
	}
}
