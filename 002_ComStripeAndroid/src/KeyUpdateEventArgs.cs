/*
 * Holds the one string argument of a key-update callback as the read-only P0 property.
 */
using System;

namespace Com.Stripe.Android
{
    // event argument classes
    public partial class KeyUpdateEventArgs : global::System.EventArgs
    {

        public KeyUpdateEventArgs (string p0)
        {
            this.p0 = p0;
        }

        string p0;
        public string P0 {
            get { return p0; }
        }
    }
}
