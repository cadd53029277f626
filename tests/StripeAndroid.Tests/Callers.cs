// What a C# caller of the binding writes: an ephemeral key provider and the listeners, recording what
// the SDK hands back.
using System;
using System.Collections.Generic;
using Com.Stripe.Android;
using Com.Stripe.Android.Model;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace StripeAndroid.Tests
{
	/// <summary>
	/// Records every listener the SDK asks with, then leaves the answer to the test: reply with a
	/// key at once, or report a failure.
	/// </summary>
	class KeyProvider : Java.Lang.Object, IEphemeralKeyProvider
	{
		readonly Action<string, IEphemeralKeyUpdateListener> answer;
		public readonly List<IEphemeralKeyUpdateListener> Asked = new List<IEphemeralKeyUpdateListener> ();

		public KeyProvider (Action<string, IEphemeralKeyUpdateListener> answer)
		{
			this.answer = answer;
		}

		/// <summary>A provider that answers at once with a key for the customer.</summary>
		public static KeyProvider For (string customerId) => new KeyProvider ((version, listener) => listener.OnKeyUpdate (Key (customerId)));

		/// <summary>
		/// Expires 30 minutes from now, in Unix seconds, so the key is still valid when the SDK
		/// reads it. The customer id goes in as the key's associated object.
		/// </summary>
		static string Key (string customerId)
			=> "{\"id\": \"ephkey_1\", \"secret\": \"ek_test_1\", \"expires\": " + DateTimeOffset.UtcNow.AddMinutes (30).ToUnixTimeSeconds ()
				+ ", \"associated_objects\": [{\"type\": \"customer\", \"id\": \"" + customerId + "\"}]}";

		public void CreateEphemeralKey (string apiVersion, IEphemeralKeyUpdateListener keyUpdateListener)
		{
			// Recorded before answering, so Asked holds the listener even if the answer throws.
			Asked.Add (keyUpdateListener);
			answer (apiVersion, keyUpdateListener);
		}
	}

	class CustomerListener : Java.Lang.Object, CustomerSession.ICustomerRetrievalListener
	{
		public readonly List<Customer> Customers = new List<Customer> ();
		/// <summary>
		/// Each error is kept as its code and message, in arrival order.
		/// </summary>
		public readonly List<(int, string)> Errors = new List<(int, string)> ();

		public void OnCustomerRetrieved (Customer customer) => Customers.Add (customer);

		public void OnCustomerError (int errorCode, string errorMessage) => Errors.Add ((errorCode, errorMessage));
	}

	class SourceListener : Java.Lang.Object, CustomerSession.ISourceRetrievalListener
	{
		public readonly List<Source> Sources = new List<Source> ();
		public readonly List<(int, string)> Errors = new List<(int, string)> ();

		public void OnSourceRetrieved (Source source) => Sources.Add (source);

		public void OnSourceError (int errorCode, string errorMessage) => Errors.Add ((errorCode, errorMessage));
	}
}
