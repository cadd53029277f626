namespace Teldara.Interfaces
{
    public interface IHashCheck
    {
        /// <summary>
        /// Returns a hash computed from the given string.
        /// </summary>
        string Checking(string pass);
    }
}
