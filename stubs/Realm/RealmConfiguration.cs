// Stand-in for Realm: where a realm file lives and which schema version it has.
using System;
using System.IO;
using System.Reflection;

namespace Realms
{
    public class RealmConfiguration
    {
        private const string DefaultRealmName = "default.realm";

        public RealmConfiguration(string optionalPath = null)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                Assembly.GetEntryAssembly()?.GetName().Name ?? "Realm");
            if (string.IsNullOrEmpty(optionalPath))
            {
                DatabasePath = Path.Combine(folder, DefaultRealmName);
            }
            else if (optionalPath.EndsWith("/") || optionalPath.EndsWith("\\"))
            {
                DatabasePath = Path.Combine(Path.Combine(folder, optionalPath), DefaultRealmName);
            }
            else
            {
                DatabasePath = Path.Combine(folder, optionalPath);
            }
        }

        public string DatabasePath { get; }

        public ulong SchemaVersion { get; set; }
    }
}
