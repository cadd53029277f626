namespace Teldara.Interfaces
{
    public interface IEnableAccessibility
    {

        /// <summary>
        /// Asks the platform to enable an accessibility service.
        /// </summary>
        void Enable_Service();
    }
}
