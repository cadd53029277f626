// Stands in for the payment SDK's Java side of the payment session: PaymentSession, PaymentSessionConfig
// (and its Builder), PaymentSessionData and the two screens a session starts. The session gets its
// customer through the customer session; the payment-method screen and the shipping screen run at once
// (no person picks: they take the current or default source, and the prepopulated or saved shipping
// information) and answer through the host activity's onActivityResult, which the app hands to
// handlePaymentData. Completing a payment charges nothing: the result is what the caller's completion
// provider reports.
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime.Sdk
{
	static class PaymentSession
	{
		const string Session = "com/stripe/android/PaymentSession";
		const string Config = "com/stripe/android/PaymentSessionConfig";
		const string Data = "com/stripe/android/PaymentSessionData";
		const string DataKey = "payment_session_data";
		const int PaymentMethodRequest = 4000, ShippingRequest = 4001;
		const string SelectedExtra = "selected_payment_method", ShippingExtra = "shipping_information";
		public const string Incomplete = "incomplete";

		public static void Define ()
		{
			Parcelable (Jvm.Define (Data).Implements ("android/os/Parcelable"), new [] { "cartTotal", "shippingTotal", "paymentReadyToCharge", "paymentResult", "selectedPaymentMethodId", "shippingInformation", "shippingMethod" })
				.Init ("()V", (self, a) => self.Set ("cartTotal", 0L).Set ("shippingTotal", 0L).Set ("paymentReadyToCharge", false).Set ("paymentResult", Incomplete))
				.Method ("getCartTotal", "()J", (self, a) => ((JObject) self).Get<long> ("cartTotal"))
				.Method ("getShippingTotal", "()J", (self, a) => ((JObject) self).Get<long> ("shippingTotal"))
				.Method ("isPaymentReadyToCharge", "()Z", (self, a) => ((JObject) self).Get<bool> ("paymentReadyToCharge"))
				.Method ("setPaymentReadyToCharge", "(Z)V", (self, a) => ((JObject) self).Set ("paymentReadyToCharge", a [0]))
				.Method ("getPaymentResult", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("paymentResult"))
				.Method ("getSelectedPaymentMethodId", "()Ljava/lang/String;", (self, a) => ((JObject) self).Get<string> ("selectedPaymentMethodId"))
				.Method ("getShippingInformation", "()Lcom/stripe/android/model/ShippingInformation;", (self, a) => ((JObject) self).Get<JObject> ("shippingInformation"))
				.Method ("setShippingInformation", "(Lcom/stripe/android/model/ShippingInformation;)V", (self, a) => ((JObject) self).Set ("shippingInformation", a [0]))
				.Method ("getShippingMethod", "()Lcom/stripe/android/model/ShippingMethod;", (self, a) => ((JObject) self).Get<JObject> ("shippingMethod"))
				// The shipping total is what the chosen shipping method costs.
				.Method ("setShippingMethod", "(Lcom/stripe/android/model/ShippingMethod;)V", (self, a)
					=> ((JObject) self).Set ("shippingMethod", a [0]).Set ("shippingTotal", (a [0] as JObject)?.Get<long> ("amount") ?? 0L));

			Parcelable (Jvm.Define (Config).Implements ("android/os/Parcelable"), new [] { "hiddenShippingInfoFields", "optionalShippingInfoFields", "prepopulatedShippingInfo", "shippingInfoRequired", "shippingMethodsRequired" })
				.Init ("()V", (self, a) => {})
				.Method ("getHiddenShippingInfoFields", "()Ljava/util/List;", (self, a) => Framework.List (((JObject) self).Get<List<object>> ("hiddenShippingInfoFields")))
				.Method ("getOptionalShippingInfoFields", "()Ljava/util/List;", (self, a) => Framework.List (((JObject) self).Get<List<object>> ("optionalShippingInfoFields")))
				.Method ("getPrepopulatedShippingInfo", "()Lcom/stripe/android/model/ShippingInformation;", (self, a) => ((JObject) self).Get<JObject> ("prepopulatedShippingInfo"))
				.Method ("isShippingInfoRequired", "()Z", (self, a) => ((JObject) self).Get<bool> ("shippingInfoRequired"))
				.Method ("isShippingMethodRequired", "()Z", (self, a) => ((JObject) self).Get<bool> ("shippingMethodsRequired"));
			// A builder starts from a config that asks for shipping information and a shipping method.
			Jvm.Define (Config + "$Builder")
				.Init ("()V", (self, a) => self.Set ("hiddenShippingInfoFields", new List<object> ()).Set ("optionalShippingInfoFields", new List<object> ())
					.Set ("shippingInfoRequired", true).Set ("shippingMethodsRequired", true))
				.Method ("setHiddenShippingInfoFields", "([Ljava/lang/String;)Lcom/stripe/android/PaymentSessionConfig$Builder;", (self, a)
					=> ((JObject) self).Set ("hiddenShippingInfoFields", ((JObject) a [0])?.Get<object []> ("items").ToList () ?? new List<object> ()))
				.Method ("setOptionalShippingInfoFields", "([Ljava/lang/String;)Lcom/stripe/android/PaymentSessionConfig$Builder;", (self, a)
					=> ((JObject) self).Set ("optionalShippingInfoFields", ((JObject) a [0])?.Get<object []> ("items").ToList () ?? new List<object> ()))
				.Method ("setPrepopulatedShippingInfo", "(Lcom/stripe/android/model/ShippingInformation;)Lcom/stripe/android/PaymentSessionConfig$Builder;", (self, a) => ((JObject) self).Set ("prepopulatedShippingInfo", a [0]))
				.Method ("setShippingInfoRequired", "(Z)Lcom/stripe/android/PaymentSessionConfig$Builder;", (self, a) => ((JObject) self).Set ("shippingInfoRequired", a [0]))
				.Method ("setShippingMethodsRequired", "(Z)Lcom/stripe/android/PaymentSessionConfig$Builder;", (self, a) => ((JObject) self).Set ("shippingMethodsRequired", a [0]))
				.Method ("build", "()Lcom/stripe/android/PaymentSessionConfig;", (self, a) => {
					var config = Jvm.New (Config, "()V");
					foreach (var field in ((JObject) self).Fields)
						config.Set (field.Key, field.Value is List<object> list ? list.ToList () : field.Value);
					return config;
				});

			Jvm.Define (Session)
				.Init ("(Landroid/app/Activity;)V", (self, a) => self.Set ("host", a [0]).Set ("data", Jvm.New (Data, "()V")))
				.Method ("init", "(Lcom/stripe/android/PaymentSession$PaymentSessionListener;Lcom/stripe/android/PaymentSessionConfig;)Z", (self, a) => Init ((JObject) self, a [0], (JObject) a [1], null))
				.Method ("init", "(Lcom/stripe/android/PaymentSession$PaymentSessionListener;Lcom/stripe/android/PaymentSessionConfig;Landroid/os/Bundle;)Z", (self, a) => Init ((JObject) self, a [0], (JObject) a [1], (JObject) a [2]))
				.Method ("getPaymentSessionData", "()Lcom/stripe/android/PaymentSessionData;", (self, a) => ((JObject) self).Get<JObject> ("data"))
				.Method ("presentPaymentMethodSelection", "()V", (self, a) => Start ((JObject) self, "com/stripe/android/view/PaymentMethodsActivity", PaymentMethodRequest))
				.Method ("presentShippingFlow", "()V", (self, a) => Start ((JObject) self, "com/stripe/android/view/PaymentFlowActivity", ShippingRequest))
				.Method ("handlePaymentData", "(IILandroid/content/Intent;)Z", (self, a) => {
					var session = (JObject) self;
					var data = session.Get<JObject> ("data");
					if ((int) a [1] != Framework.ResultOk)
						return false;
					if ((int) a [0] == PaymentMethodRequest)
						data.Set ("selectedPaymentMethodId", Framework.Extra ((JObject) a [2], SelectedExtra));
					else if ((int) a [0] == ShippingRequest)
						data.Set ("shippingInformation", Framework.Extra ((JObject) a [2], ShippingExtra));
					else
						return false;
					DataChanged (session);
					return true;
				})
				.Method ("setCartTotal", "(J)V", (self, a) => {
					((JObject) self).Get<JObject> ("data").Set ("cartTotal", a [0]);
					return DataChanged ((JObject) self);
				})
				// Ready to charge: a payment method is chosen and what the config asks for is there.
				.Method ("updateIsPaymentReadyToCharge", "(Lcom/stripe/android/PaymentSessionConfig;Lcom/stripe/android/PaymentSessionData;)Z", (self, a) => {
					var config = (JObject) a [0];
					var data = (JObject) a [1];
					bool ready = data.Get<string> ("selectedPaymentMethodId") != null
						&& (!config.Get<bool> ("shippingInfoRequired") || data.Get<JObject> ("shippingInformation") != null)
						&& (!config.Get<bool> ("shippingMethodsRequired") || data.Get<JObject> ("shippingMethod") != null);
					Jvm.Call (data, "setPaymentReadyToCharge", "(Z)V", ready);
					return ready;
				})
				.Method ("completePayment", "(Lcom/stripe/android/PaymentCompletionProvider;)V", (self, a) => {
					var session = (JObject) self;
					Notify (session, "onCommunicatingStateChanged", "(Z)V", true);
					var resultListener = Jvm.New (Session + "$ResultListener", "(Lcom/stripe/android/PaymentSession;)V", session);
					return Jvm.Call (a [0], "completePayment", "(Lcom/stripe/android/PaymentSessionData;Lcom/stripe/android/PaymentResultListener;)V", session.Get<JObject> ("data"), resultListener);
				})
				.Method ("savePaymentSessionInstanceState", "(Landroid/os/Bundle;)V", (self, a)
					=> Jvm.Call (a [0], "putParcelable", "(Ljava/lang/String;Landroid/os/Parcelable;)V", DataKey, ((JObject) self).Get<JObject> ("data")))
				.Method ("onDestroy", "()V", (self, a) => ((JObject) self).Set ("listener", null));

			// What the completion provider reports becomes the data's payment result.
			Jvm.Define (Session + "$ResultListener").Implements ("com/stripe/android/PaymentResultListener")
				.Init ("(Lcom/stripe/android/PaymentSession;)V", (self, a) => self.Set ("session", a [0]))
				.Method ("onPaymentResult", "(Ljava/lang/String;)V", (self, a) => {
					var session = ((JObject) self).Get<JObject> ("session");
					session.Get<JObject> ("data").Set ("paymentResult", a [0]);
					Notify (session, "onCommunicatingStateChanged", "(Z)V", false);
					return Notify (session, "onPaymentSessionDataChanged", "(Lcom/stripe/android/PaymentSessionData;)V", session.Get<JObject> ("data"));
				});
			Jvm.Define (Session + "$CustomerListener").Implements ("com/stripe/android/CustomerSession$CustomerRetrievalListener")
				.Init ("(Lcom/stripe/android/PaymentSession;)V", (self, a) => self.Set ("session", a [0]))
				.Method ("onCustomerRetrieved", "(Lcom/stripe/android/model/Customer;)V", (self, a) => {
					var session = ((JObject) self).Get<JObject> ("session").Set ("customer", a [0]);
					var data = session.Get<JObject> ("data");
					if (data.Get<string> ("selectedPaymentMethodId") == null)
						data.Set ("selectedPaymentMethodId", ((JObject) a [0]).Get<string> ("defaultSource"));
					Notify (session, "onCommunicatingStateChanged", "(Z)V", false);
					return DataChanged (session);
				})
				.Method ("onError", "(ILjava/lang/String;)V", (self, a) => {
					var session = ((JObject) self).Get<JObject> ("session");
					Notify (session, "onCommunicatingStateChanged", "(Z)V", false);
					return Notify (session, "onError", "(ILjava/lang/String;)V", a [0], a [1]);
				});

			// The screens: no person chooses, so each answers with what it would show first.
			Jvm.Define ("com/stripe/android/view/PaymentMethodsActivity", "android/app/Activity")
				.Init ("()V", (self, a) => {})
				.Method ("onCreate", "(Landroid/os/Bundle;)V", (self, a) => {
					var intent = (JObject) Jvm.Call (self, "getIntent", "()Landroid/content/Intent;");
					var customer = (JObject) Framework.Extra (intent, "customer");
					var attached = customer?.Get<List<object>> ("sources").Cast<JObject> ().Select (s => s.Get<string> ("id")).ToList () ?? new List<string> ();
					var current = (string) Framework.Extra (intent, SelectedExtra);
					// If the current id is no longer attached and there is no default, the screen
					// finishes canceled. handlePaymentData then returns false and leaves the
					// selection as it was.
					var chosen = attached.Contains (current) ? current : customer?.Get<string> ("defaultSource");
					return Finish (self, chosen == null ? null : Framework.PutExtra (Jvm.New ("android/content/Intent", "()V"), SelectedExtra, chosen));
				});
			Jvm.Define ("com/stripe/android/view/PaymentFlowActivity", "android/app/Activity")
				.Init ("()V", (self, a) => {})
				.Method ("onCreate", "(Landroid/os/Bundle;)V", (self, a) => {
					var intent = (JObject) Jvm.Call (self, "getIntent", "()Landroid/content/Intent;");
					// Prepopulated information wins over the customer's saved information. With
					// neither, the result is canceled, where the real screen would wait for a
					// person to fill in the form.
					var shipping = ((JObject) Framework.Extra (intent, "config"))?.Get<JObject> ("prepopulatedShippingInfo")
						?? ((JObject) Framework.Extra (intent, "customer"))?.Get<JObject> ("shippingInformation");
					return Finish (self, shipping == null ? null : Framework.PutExtra (Jvm.New ("android/content/Intent", "()V"), ShippingExtra, shipping));
				});
		}

		/// <summary>Writes the named fields to a parcel in order and reads them back through CREATOR.</summary>
		static JClass Parcelable (JClass javaClass, string [] fields)
		{
			var creator = Jvm.Allocate (Jvm.Define (javaClass.Name + "$Creator").Implements ("android/os/Parcelable$Creator")
				.Method ("createFromParcel", "(Landroid/os/Parcel;)Ljava/lang/Object;", (self, a) => {
					var copy = Jvm.Allocate (javaClass);
					foreach (var field in fields) {
						var value = Framework.Read ((JObject) a [0]);
						copy.Set (field, value is List<object> list ? list.ToList () : value);
					}
					return copy;
				}));
			return javaClass.Field ("CREATOR", creator)
				.Method ("describeContents", "()I", (self, a) => 0)
				.Method ("writeToParcel", "(Landroid/os/Parcel;I)V", (self, a) => {
					foreach (var field in fields)
						Framework.Write ((JObject) a [0], ((JObject) self).Get<object> (field) is List<object> list ? list.ToList () : ((JObject) self).Get<object> (field));
					return null;
				});
		}

		static object Init (JObject session, object listener, JObject config, JObject savedState)
		{
			JObject customerSession;
			try {
				customerSession = (JObject) Jvm.CallStatic ("com/stripe/android/CustomerSession", "getInstance", "()Lcom/stripe/android/CustomerSession;");
			} catch (JavaThrow) {
				return false;
			}
			session.Set ("listener", listener).Set ("config", config);
			if (savedState != null && Jvm.Call (savedState, "getParcelable", "(Ljava/lang/String;)Landroid/os/Parcelable;", DataKey) is JObject saved)
				session.Set ("data", saved);
			Notify (session, "onCommunicatingStateChanged", "(Z)V", true);
			Jvm.Call (customerSession, "retrieveCurrentCustomer", "(Lcom/stripe/android/CustomerSession$CustomerRetrievalListener;)V",
				Jvm.New (Session + "$CustomerListener", "(Lcom/stripe/android/PaymentSession;)V", session));
			return true;
		}

		static object Start (JObject session, string screen, int requestCode)
		{
			var intent = Jvm.New ("android/content/Intent", "()V").Set ("component", screen);
			Framework.PutExtra (intent, "customer", session.Get<JObject> ("customer"));
			Framework.PutExtra (intent, "config", session.Get<JObject> ("config"));
			Framework.PutExtra (intent, SelectedExtra, session.Get<JObject> ("data").Get<string> ("selectedPaymentMethodId"));
			return Jvm.Call (session.Get<JObject> ("host"), "startActivityForResult", "(Landroid/content/Intent;I)V", intent, requestCode);
		}

		static object Finish (object screen, JObject result)
		{
			Jvm.Call (screen, "setResult", "(ILandroid/content/Intent;)V", result == null ? Framework.ResultCanceled : Framework.ResultOk, result);
			return Jvm.Call (screen, "finish", "()V");
		}

		static object DataChanged (JObject session)
		{
			var data = session.Get<JObject> ("data");
			if (session.Get<JObject> ("config") is JObject config)
				Jvm.Call (session, "updateIsPaymentReadyToCharge", "(Lcom/stripe/android/PaymentSessionConfig;Lcom/stripe/android/PaymentSessionData;)Z", config, data);
			return Notify (session, "onPaymentSessionDataChanged", "(Lcom/stripe/android/PaymentSessionData;)V", data);
		}

		static object Notify (JObject session, string name, string signature, params object [] args)
			=> session.Get<object> ("listener") is object listener ? Jvm.Call (listener, name, signature, args) : null;
	}
}
