// Stand-in for Realm: where a realm file lives and which schema version it has.
using System;
using System.IO;
using System.Reflection;

namespace Realms
{
    public class RealmConfiguration
    {
        private const string DefaultRealmName = "default.realm";

        public string DatabasePath { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            Assembly.GetEntryAssembly()?.GetName().Name ?? "Realm", DefaultRealmName);

        public ulong SchemaVersion { get; set; }
    }
}
