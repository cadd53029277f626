using System;
using Android.Runtime;

namespace Com.Stripe.Android.View {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.stripe.android.view']/interface[@name='CardInputListener']"
	[Register ("mono/com/stripe/android/view/CardInputListenerImplementor")]
	internal sealed partial class ICardInputListenerImplementor : global::Java.Lang.Object, global::Com.Stripe.Android.View.ICardInputListener {

		/// <summary>
		/// The widget whose events this listener raises; every handler gets it as sender.
		/// </summary>
		object sender;

		/// <summary>
		/// Allocates the Java peer of the registered class, then runs its no-argument Java
		/// constructor on it.
		/// </summary>
		public ICardInputListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/stripe/android/view/CardInputListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

#pragma warning disable 0649
		public global::System.EventHandler OnCardCompleteHandler;
#pragma warning restore 0649

		public void OnCardComplete ()
		{
			// Copying the delegate first means a handler removed on another thread between the
			// null check and the call cannot cause a null invocation.
			var __h = OnCardCompleteHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

#pragma warning disable 0649
		public global::System.EventHandler OnCvcCompleteHandler;
#pragma warning restore 0649

		public void OnCvcComplete ()
		{
			var __h = OnCvcCompleteHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

#pragma warning disable 0649
		public global::System.EventHandler OnExpirationCompleteHandler;
#pragma warning restore 0649

		public void OnExpirationComplete ()
		{
			var __h = OnExpirationCompleteHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

#pragma warning disable 0649
		public global::System.EventHandler<global::Com.Stripe.Android.View.FocusChangeEventArgs> OnFocusChangeHandler;
#pragma warning restore 0649

		/// <summary>
		/// p0 goes to the event args unchanged, null included.
		/// </summary>
		public void OnFocusChange (string p0)
		{
			var __h = OnFocusChangeHandler;
			if (__h != null)
				__h (sender, new global::Com.Stripe.Android.View.FocusChangeEventArgs (p0));
		}

#pragma warning disable 0649
		public global::System.EventHandler OnPostalCodeCompleteHandler;
#pragma warning restore 0649

		public void OnPostalCodeComplete ()
		{
			var __h = OnPostalCodeCompleteHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		/// <summary>
		/// True once none of the five events has a handler; the widget then takes its listener back.
		/// </summary>
		internal static bool __IsEmpty (ICardInputListenerImplementor value)
		{
			// Each new event's handler field must be checked here too, or the listener is taken
			// back while that event still has handlers.
			return value.OnCardCompleteHandler == null && value.OnCvcCompleteHandler == null && value.OnExpirationCompleteHandler == null && value.OnFocusChangeHandler == null && value.OnPostalCodeCompleteHandler == null;
		}
	}
}
