using Xamarin.Forms;

namespace Teldara.Utils {
    /// <summary>
    /// Entry drawn with an icon beside its text: Image names the icon ("email", "password",
    /// "person", "phone"), ImageHeight and ImageWidth give its size for rendering code to read.
    /// </summary>
    public class ImageEntry : Entry {
        public string Image { get; set; }
        public int ImageHeight { get; set; }
        public int ImageWidth { get; set; }
    }
}
