namespace Teldara.Interfaces
{
    public interface IOpenPermission
    {
        /// <summary>
        /// Opens a platform permission screen.
        /// </summary>
        void Open();
    }
}
