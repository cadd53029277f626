using System.Collections.Generic;
using Android.App;
using Android.Text;
using Com.Stripe.Android.View;
using Xunit;

namespace StripeAndroid.Tests
{
	public class CardViewTests
	{
		/// <summary>A caller's widget that sees each listener the events hand to Java.</summary>
		class RecordingWidget : CardMultilineWidget
		{
			public readonly List<ICardInputListener> Listeners = new List<ICardInputListener> ();

			public RecordingWidget () : base (new Activity ()) {}

			/// <summary>
			/// Every listener passed is recorded, including the null passed when handlers are
			/// removed.
			/// </summary>
			public override void SetCardInputListener (ICardInputListener cardInputListener)
			{
				Listeners.Add (cardInputListener);
				base.SetCardInputListener (cardInputListener);
			}
		}

		class Watcher : Java.Lang.Object, ITextWatcher
		{
			public readonly List<string> Texts = new List<string> ();

			public void AfterTextChanged (IEditable s) => Texts.Add (s.ToString ());

			public void BeforeTextChanged (Java.Lang.ICharSequence s, int start, int count, int after) {}

			public void OnTextChanged (Java.Lang.ICharSequence s, int start, int before, int count) {}
		}

		const string Number = "4666 1760 3137 2159";

		/// <summary>
		/// Fills the widget's children in order: 0 card number, 1 expiry, 2 CVC, 3 postal code.
		/// Passing fewer texts leaves the later fields untouched.
		/// </summary>
		static void Type (CardMultilineWidget widget, params string [] texts)
		{
			for (int i = 0; i < texts.Length; i++)
				((StripeEditText) widget.GetChildAt (i)).Text = texts [i];
		}

		[Fact]
		public void ATypedCardRaisesTheEventsAndIsRead ()
		{
			var widget = new CardMultilineWidget (new Activity ());
			var heard = new List<string> ();
			var watcher = new Watcher ();
			widget.CardComplete += (sender, e) => heard.Add ("card");
			widget.ExpirationComplete += (sender, e) => heard.Add ("expiry");
			widget.CvcComplete += (sender, e) => heard.Add ("cvc");
			widget.PostalCodeComplete += (sender, e) => heard.Add ("postal");
			widget.FocusChange += (sender, e) => heard.Add ("focus " + e.P0);
			widget.SetCvcNumberTextWatcher (watcher);

			// Completing each field moves focus to the next one, so every "complete" event is
			// followed by a focus change to the next field.
			Type (widget, Number, "11/31", "321", "BP 77");

			Assert.Equal (new [] { "card", "focus expiry_date", "expiry", "focus cvc", "cvc", "focus postal_code", "postal" }, heard);
			// The watcher sits only on the CVC field, so it hears that field's text alone, once.
			Assert.Equal (new [] { "321" }, watcher.Texts);
			Assert.True (widget.ValidateAllFields ());
			var card = widget.Card;
			Assert.Equal ("2159", card.Last4);
			// An expiry of "11/31" is read as the year 2031.
			Assert.Equal (2031, card.ExpYear.IntValue ());
			Assert.Equal ("BP 77", card.AddressZip);
		}

		[Fact]
		public void TheListenerIsClearedWhenTheLastHandlerGoes ()
		{
			var widget = new RecordingWidget ();
			int cards = 0, cvcs = 0;
			System.EventHandler card = (sender, e) => cards++;
			System.EventHandler cvc = (sender, e) => cvcs++;

			widget.CardComplete += card;
			widget.CvcComplete += cvc;
			widget.CardComplete -= card;
			Type (widget, Number, "11/31", "321");
			widget.CvcComplete -= cvc;

			Assert.Equal (0, cards);
			Assert.Equal (1, cvcs);
			// The first subscription sets one listener that all the events share. Removing the
			// card handler keeps it, because the CVC handler is still attached. Removing the last
			// handler sets null.
			Assert.Equal (2, widget.Listeners.Count);
			Assert.NotNull (widget.Listeners [0]);
			Assert.Null (widget.Listeners [1]);
		}

		[Fact]
		public void InvalidFieldsShowTheirErrorAndGiveNoCard ()
		{
			var widget = new CardMultilineWidget (new Activity ());
			// The number differs from the valid one in its last digit and fails the check. Month
			// 13 is out of range. The CVC is valid.
			Type (widget, "4666 1760 3137 2158", "13/30", "321", "BP 77");

			Assert.False (widget.ValidateAllFields ());
			Assert.Null (widget.Card);
			Assert.True (((StripeEditText) widget.GetChildAt (0)).ShouldShowError);
			Assert.True (((StripeEditText) widget.GetChildAt (1)).ShouldShowError);
			Assert.False (((StripeEditText) widget.GetChildAt (2)).ShouldShowError);
			// With the postal code hidden, an empty postal field still validates, and the card
			// carries a null zip.
			widget.SetShouldShowPostalCode (false);
			Type (widget, Number, "11/31", "321", "");
			Assert.True (widget.ValidateAllFields ());
			Assert.Null (widget.Card.AddressZip);
		}

		[Fact]
		public void AnEditTextShowsItsErrorColour ()
		{
			var edit = new StripeEditText (new Activity ());
			int normal = edit.CurrentTextColor;

			edit.ShouldShowError = true;
			Assert.Equal (edit.DefaultErrorColorInt, edit.CurrentTextColor);
			// A new error colour applies at once while the error is showing.
			edit.SetErrorColor (0x00ff00);
			Assert.Equal (0x00ff00, edit.CurrentTextColor);
			edit.ShouldShowError = false;
			Assert.Equal (normal, edit.CurrentTextColor);
			// Clearing the error restores the colour the field started with.
			Assert.Equal (normal, edit.CachedColorStateList.DefaultColor);
		}
	}
}
