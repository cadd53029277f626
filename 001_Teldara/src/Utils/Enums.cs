namespace Teldara.Utils
{
    /// <summary>
    /// Side on which an image is placed relative to its content.
    /// </summary>
    public enum ImageAlignment
    {
        Left,
        Right
    }

    /// <summary>
    /// Same two values as ImageAlignment, kept as a distinct type.
    /// </summary>
    public enum ImageAlignment2
    {
        Left,
        Right
    }
}
