// Stand-in for the Lottie.Forms package: an animation view. There is no renderer here, so it
// only keeps what it was asked to play.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public string Animation { get; set; }
        public bool AutoPlay { get; set; }
        public bool Loop { get; set; }
        public bool IsPlaying { get; private set; }

        public void Play()
        {
            IsPlaying = true;
        }

        public void Pause()
        {
            IsPlaying = false;
        }
    }
}
