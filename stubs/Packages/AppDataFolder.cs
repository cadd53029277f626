// Shared by the stand-ins of Plugin.Settings and Realms: the folder where the phone keeps an
// app's private files. On this machine it is APP_DATA_DIR when set, else a folder named after the
// running program under the user's local application data.
using System;
using System.IO;
using System.Reflection;

namespace Stubs
{
    static class AppDataFolder
    {
        public static string PathOf(string fileName)
        {
            var folder = Environment.GetEnvironmentVariable("APP_DATA_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    Assembly.GetEntryAssembly()?.GetName().Name ?? "app");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }
    }
}
