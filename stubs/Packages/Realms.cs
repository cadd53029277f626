// Stand-in for the Realm mobile database package (namespace Realms): one object store shared by
// every Realm instance and thread of the process, saved as JSON in the app's data folder
// (default.realm) at each commit and read back at the first GetInstance, so data survives a
// restart. Objects are kept as the plain objects the app adds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Realms
{
    public class RealmObject
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }

    public class RealmConfiguration
    {
        public static RealmConfiguration DefaultConfiguration { get; set; } = new RealmConfiguration();

        public ulong SchemaVersion { get; set; }
    }

    public class Transaction : IDisposable
    {
        readonly Dictionary<Type, List<RealmObject>> snapshot;
        bool done;

        internal Transaction()
        {
            Monitor.Enter(Realm.Gate);
            snapshot = Realm.Store.ToDictionary(kv => kv.Key, kv => kv.Value.ToList());
        }

        public void Commit()
        {
            Realm.Save();
            Finish();
        }

        public void Dispose()
        {
            if (done)
                return;
            // A transaction left without Commit changes nothing.
            Realm.Store.Clear();
            foreach (var kv in snapshot)
                Realm.Store[kv.Key] = kv.Value;
            Finish();
        }

        void Finish()
        {
            done = true;
            Monitor.Exit(Realm.Gate);
        }
    }

    public class Realm : IDisposable
    {
        internal static readonly object Gate = new object();
        internal static Dictionary<Type, List<RealmObject>> Store;
        static string path;

        public static Realm GetInstance()
        {
            lock (Gate)
            {
                if (Store == null)
                    Load();
            }
            return new Realm();
        }

        static void Load()
        {
            path = Stubs.AppDataFolder.PathOf("default.realm");
            Store = new Dictionary<Type, List<RealmObject>>();
            if (!File.Exists(path))
                return;
            foreach (var kv in JObject.Parse(File.ReadAllText(path)))
            {
                var type = Type.GetType(kv.Key);
                if (type != null)
                    Store[type] = kv.Value.Select(o => (RealmObject)o.ToObject(type)).ToList();
            }
        }

        internal static void Save()
        {
            var file = new JObject();
            foreach (var kv in Store)
                file[kv.Key.AssemblyQualifiedName] = JArray.FromObject(kv.Value);
            File.WriteAllText(path, file.ToString(Formatting.Indented));
        }

        static List<RealmObject> Objects(Type type)
        {
            if (!Store.TryGetValue(type, out var list))
                Store[type] = list = new List<RealmObject>();
            return list;
        }

        /// <summary>
        /// A second BeginWrite on the same thread succeeds here because Monitor is reentrant; Realm
        /// throws.
        /// </summary>
        public Transaction BeginWrite()
        {
            return new Transaction();
        }

        public void Write(Action action)
        {
            using (var transaction = BeginWrite())
            {
                action();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Realm throws when Add is called outside a write transaction; this stub accepts it.
        /// </summary>
        public void Add(RealmObject obj)
        {
            lock (Gate)
            {
                var key = obj.GetType().GetProperties().FirstOrDefault(p => p.IsDefined(typeof(PrimaryKeyAttribute)));
                var objects = Objects(obj.GetType());
                if (key != null && objects.Any(o => Equals(key.GetValue(o), key.GetValue(obj))))
                    throw new InvalidOperationException(
                        $"An object of type {obj.GetType().Name} with primary key {key.GetValue(obj)} already exists.");
                objects.Add(obj);
            }
        }

        public void Remove(RealmObject obj)
        {
            lock (Gate)
                Objects(obj.GetType()).Remove(obj);
        }

        public void RemoveAll<T>() where T : RealmObject
        {
            lock (Gate)
                Objects(typeof(T)).Clear();
        }

        public IQueryable<T> All<T>() where T : RealmObject
        {
            // This is a copy taken now, not Realm's live results, so later writes do not show in
            // it.
            lock (Gate)
                return Objects(typeof(T)).Cast<T>().ToList().AsQueryable();
        }

        public IQueryable<RealmObject> All(string className)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.Name == className && typeof(RealmObject).IsAssignableFrom(t))
                ?? throw new ArgumentException($"The class {className} is not in the schema.");
            lock (Gate)
                return Objects(type).ToList().AsQueryable();
        }

        public void Dispose()
        {
        }
    }
}
