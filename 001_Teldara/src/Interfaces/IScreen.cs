using System;

namespace Teldara.Interfaces
{
    public interface IScreen
    {
        /// <summary>
        /// Version string provided by the platform.
        /// </summary>
        string Version { get; }
    }
}
