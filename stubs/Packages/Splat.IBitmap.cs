// Stand-in for Splat's IBitmap (the served Splat versions do not hold it): a platform bitmap.
namespace Splat
{
    public interface IBitmap
    {
    }
}
