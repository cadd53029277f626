namespace Teldara.Interfaces
{
    public interface IGetAccessibility
    {
        /// <summary>
        /// Read-only flag exposed by the platform implementation.
        /// </summary>
        bool result
        {
            get;

        }
    }
}
