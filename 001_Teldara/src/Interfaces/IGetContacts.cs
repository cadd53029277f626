using System.Collections.Generic;
using Teldara.DB;

namespace Teldara.Interfaces
{
    public interface IGetContacts
    {
        /// <summary>
        /// Returns device contacts mapped to the Contacts model.
        /// </summary>
        List<Contacts> GetC();
    }
}
