using Xamarin.Forms;

namespace Teldara.Utils {
    /// <summary>
    /// Entry that exposes two floating-label colours for rendering code to read.
    /// </summary>
    public class MyEntry : Entry {
        public Color FloatingLabelColor { get; private set; }
        public Color FloatingLabelActiveColor { get; private set; }

        /// <summary>
        /// Both colours get the same value, so the label looks the same whether it is active or
        /// not.
        /// </summary>
        public MyEntry() {
            FloatingLabelColor = Color.FromHex("#009688");
            FloatingLabelActiveColor = Color.FromHex("#009688");
        }
    }
}
