/*
 * Holds the int and string arguments of a key-update failure callback as read-only P0 and P1, set
 * once by the constructor.
 */
using System;

namespace Com.Stripe.Android
{
    // event argument classes
    public partial class KeyUpdateFailureEventArgs : global::System.EventArgs
    {

        public KeyUpdateFailureEventArgs (int p0, string p1)
        {
            this.p0 = p0;
            this.p1 = p1;
        }

        int p0;
        public int P0 {
            get { return p0; }
        }

        string p1;
        public string P1 {
            get { return p1; }
        }
    }
}
