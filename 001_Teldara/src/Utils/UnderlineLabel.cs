using Xamarin.Forms;

namespace Teldara.Utils
{
    /// <summary>
    /// Adds no members. The distinct type lets platform rendering target these labels.
    /// </summary>
    public class UnderlineLabel : Label
    {
        public UnderlineLabel()
        {
        }
    }
}
