// Stand-in for the Plugin.Settings package (Xam.Plugins.Settings): the phone's key/value store of
// the app, kept in a JSON file of the app's data folder so that values survive a restart.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static ISettings current;

        public static ISettings Current
        {
            get
            {
                if (current == null)
                    current = new FileSettings(Stubs.AppDataFolder.PathOf("settings.json"));
                return current;
            }
        }
    }

    class FileSettings : ISettings
    {
        readonly string path;
        readonly object gate = new object();

        public FileSettings(string path)
        {
            this.path = path;
        }

        Dictionary<string, string> Load()
        {
            return File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
        }

        public string GetValueOrDefault(string key, string defaultValue)
        {
            lock (gate)
                return Load().TryGetValue(key, out var value) && value != null ? value : defaultValue;
        }

        public bool AddOrUpdateValue(string key, string value)
        {
            lock (gate)
            {
                var values = Load();
                values[key] = value;
                File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
                return true;
            }
        }
    }
}
