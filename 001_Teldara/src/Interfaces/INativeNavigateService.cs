namespace Teldara.Interfaces
{
    public interface INativeNavigateService
    {
        /// <summary>
        /// Triggers platform-specific navigation.
        /// </summary>
        void Navigate();
    }
}
