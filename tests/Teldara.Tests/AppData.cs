using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Teldara.Tests
{
    static class AppData
    {
        /// <summary>Every test run keeps the app's settings and database in a folder of its own.</summary>
        [ModuleInitializer]
        internal static void UseFreshFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "teldara-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("APP_DATA_DIR", folder);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(folder, true);
        }
    }
}
