namespace Teldara.Interfaces
{
    public interface ICheckPermissions
    {
        /// <summary>
        /// Returns whether the checked permissions are granted.
        /// </summary>
        bool Checking();
    }
}
