using System.IO;

namespace Teldara.Interfaces
{
    public interface ICrypt
    {
        /// <summary>
        /// Decrypts content read from the given stream and returns it as a string.
        /// </summary>
        string Contains_Decrypt(Stream lien);

    }
}
