// Stands in for the payment SDK's Java-side card views: CardMultilineWidget, a LinearLayout of four
// StripeEditText fields (card number, expiry MM/YY, CVC, postal code), and StripeEditText, a text field
// that can show an error colour. Typing into a field (setText) tells the field's text watchers; a field
// typed complete tells the card input listener and moves the focus on, and a field that gains the focus
// tells the listener which one it is.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime.Sdk
{
	static class CardWidget
	{
		const string Widget = "com/stripe/android/view/CardMultilineWidget";
		const string EditText = "com/stripe/android/view/StripeEditText";
		const int TextColor = unchecked ((int) 0xDE000000), DefaultErrorColor = unchecked ((int) 0xFFE53935);
		static readonly string [] fields = { "number", "expiry", "cvc", "postalCode" };
		static readonly string [] completeEvents = { "onCardComplete", "onExpirationComplete", "onCvcComplete", "onPostalCodeComplete" };
		static readonly string [] focusNames = { "card_number", "expiry_date", "cvc", "postal_code" };

		public static void Define ()
		{
			var editText = Jvm.Define (EditText, "android/support/design/widget/TextInputEditText")
				.Method ("getCachedColorStateList", "()Landroid/content/res/ColorStateList;", (self, a) => ((JObject) self).Get<JObject> ("cachedColors"))
				.Method ("getDefaultErrorColorInt", "()I", (self, a) => DefaultErrorColor)
				.Method ("getShouldShowError", "()Z", (self, a) => ((JObject) self).Get<bool> ("shouldShowError"))
				.Method ("setShouldShowError", "(Z)V", (self, a) => Colour (((JObject) self).Set ("shouldShowError", a [0])))
				.Method ("setErrorColor", "(I)V", (self, a) => Colour (((JObject) self).Set ("errorColor", a [0])))
				// There is no message loop here to wait on: the hint is set at once, with the delay it asked for kept.
				.Method ("setHintDelayed", "(IJ)V", (self, a) => ((JObject) self).Set ("hint", a [0]).Set ("hintDelay", a [1]));
			foreach (var signature in new [] { "(Landroid/content/Context;)V", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V" })
				editText.Init (signature, (self, a) => self.Set ("context", a [0]).Set ("textColor", TextColor)
					.Set ("cachedColors", Jvm.New ("android/content/res/ColorStateList", "(I)V", TextColor)));

			var widget = Jvm.Define (Widget, "android/widget/LinearLayout")
				.Method ("getCard", "()Lcom/stripe/android/model/Card;", (self, a) => {
					var view = (JObject) self;
					if (!fields.All (f => Valid (view, f)))
						return null;
					var number = Digits (Field (view, "number"));
					var expiry = Expiry (Text (Field (view, "expiry"))).Value;
					var card = Jvm.New ("com/stripe/android/model/Card", "(Ljava/lang/String;Ljava/lang/Integer;Ljava/lang/Integer;Ljava/lang/String;)V",
						number, Framework.Integer (expiry.Month), Framework.Integer (expiry.Year), Text (Field (view, "cvc")));
					return view.Get<bool> ("showPostalCode") ? card.Set ("addressZip", Text (Field (view, "postalCode")).Trim ()) : card;
				})
				.Method ("clear", "()V", (self, a) => {
					foreach (var field in fields) {
						Jvm.Call (Field ((JObject) self, field), "setText", "(Ljava/lang/CharSequence;)V", "");
						Jvm.Call (Field ((JObject) self, field), "setShouldShowError", "(Z)V", false);
					}
					return null;
				})
				.Method ("validateAllFields", "()Z", (self, a) => {
					bool all = true;
					foreach (var field in fields) {
						bool valid = Valid ((JObject) self, field);
						Jvm.Call (Field ((JObject) self, field), "setShouldShowError", "(Z)V", !valid);
						all &= valid;
					}
					return all;
				})
				.Method ("setCardInputListener", "(Lcom/stripe/android/view/CardInputListener;)V", (self, a) => ((JObject) self).Set ("listener", a [0]))
				.Method ("setShouldShowPostalCode", "(Z)V", (self, a) => ((JObject) self).Set ("showPostalCode", a [0]));
			for (int i = 0; i < fields.Length; i++) {
				var field = fields [i];
				widget.Method ("set" + new [] { "CardNumber", "ExpiryDate", "CvcNumber", "PostalCode" } [i] + "TextWatcher", "(Landroid/text/TextWatcher;)V", (self, a)
					=> a [0] == null ? null : Jvm.Call (Field ((JObject) self, field), "addTextChangedListener", "(Landroid/text/TextWatcher;)V", a [0]));
			}
			foreach (var signature in new [] { "(Landroid/content/Context;)V", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V" })
				widget.Init (signature, (self, a) => {
					self.Set ("context", a [0]).Set ("showPostalCode", true);
					for (int i = 0; i < fields.Length; i++) {
						int index = i;
						var field = Jvm.New (EditText, "(Landroid/content/Context;)V", a [0]);
						field.Set ("textChanged", (Action<JObject>) (f => Typed (self, index)));
						field.Set ("focusGained", (Action<JObject>) (f => Listener (self, "onFocusChange", "(Ljava/lang/String;)V", focusNames [index])));
						self.Set (fields [i], field);
						Jvm.Call (self, "addView", "(Landroid/view/View;)V", field);
					}
				});
		}

		static object Colour (JObject field)
		{
			var colour = field.Get<bool> ("shouldShowError") ? field.Get<int?> ("errorColor") ?? DefaultErrorColor : field.Get<JObject> ("cachedColors").Get<int> ("color");
			return Jvm.Call (field, "setTextColor", "(I)V", colour);
		}

		static JObject Field (JObject widget, string name) => widget.Get<JObject> (name);

		static string Text (JObject field) => field.Get<string> ("text") ?? "";

		static string Digits (JObject field) => new string (Text (field).Where (c => c != ' ').ToArray ());

		/// <summary>A field typed complete tells the listener and hands the focus to the next shown field.</summary>
		static void Typed (JObject widget, int index)
		{
			if (!Valid (widget, fields [index]) || index == 3 && !widget.Get<bool> ("showPostalCode"))
				return;
			Listener (widget, completeEvents [index], "()V");
			if (index < 2 || index == 2 && widget.Get<bool> ("showPostalCode"))
				Jvm.Call (Field (widget, fields [index + 1]), "requestFocus", "()Z");
		}

		static object Listener (JObject widget, string name, string signature, params object [] args)
			=> widget.Get<object> ("listener") is object listener ? Jvm.Call (listener, name, signature, args) : null;

		static bool Valid (JObject widget, string field)
		{
			var number = Digits (Field (widget, "number"));
			bool amex = number.StartsWith ("34") || number.StartsWith ("37");
			switch (field) {
			case "number":
				// Every number not starting 34 or 37 must have 16 digits in this stub, whereas the
				// SDK also takes 14-digit Diners Club numbers.
				return number.All (char.IsDigit) && number.Length == (amex ? 15 : 16) && Luhn (number);
			case "expiry":
				return Expiry (Text (Field (widget, "expiry"))) is DateTime expiry && expiry >= new DateTime (DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1);
			case "cvc":
				var cvc = Text (Field (widget, "cvc"));
				return cvc.All (char.IsDigit) && cvc.Length == (amex ? 4 : 3);
			default:
				return !widget.Get<bool> ("showPostalCode") || Text (Field (widget, "postalCode")).Trim ().Length >= 3;
			}
		}

		/// <summary>The first day of the month an MM/YY expiry names, or null.</summary>
		static DateTime? Expiry (string text)
		{
			var parts = text.Split ('/');
			if (parts.Length != 2 || parts [0].Length != 2 || parts [1].Length != 2 || !int.TryParse (parts [0], out int month) || !int.TryParse (parts [1], out int year) || month < 1 || month > 12)
				return null;
			return new DateTime (2000 + year, month, 1);
		}

		static bool Luhn (string number)
		{
			int sum = 0;
			for (int i = 0; i < number.Length; i++) {
				int digit = number [number.Length - 1 - i] - '0';
				if (i % 2 == 1)
					digit = digit * 2 > 9 ? digit * 2 - 9 : digit * 2;
				sum += digit;
			}
			return sum % 10 == 0;
		}
	}
}
