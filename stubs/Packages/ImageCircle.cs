// Stand-in for the ImageCircle.Forms.Plugin package: an image drawn in a circle. Without a
// renderer it is a plain image with its border settings.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
        public Color BorderColor { get; set; }
        public float BorderThickness { get; set; }
    }
}
