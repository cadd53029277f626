using System;

namespace Com.Stripe.Android.View
{
	/// <summary>
	/// P0 names the card field that took the focus, as onFocusChange reports it.
	/// </summary>
	public partial class FocusChangeEventArgs : global::System.EventArgs {

		public FocusChangeEventArgs (string p0)
		{
			this.p0 = p0;
		}

		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
