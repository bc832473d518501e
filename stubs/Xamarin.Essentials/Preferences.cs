// Stand-in for Xamarin.Essentials: preferences kept in a JSON file of the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    internal static class AppDataFolder
    {
        public static string Path
        {
            get
            {
                var name = Assembly.GetEntryAssembly()?.GetName().Name ?? "App";
                var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name);
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class Preferences
    {
        private const string DefaultName = "";
        private static readonly object Sync = new object();
        private static Dictionary<string, Dictionary<string, string>> _data;
        private static string _file;

        /// <summary>
        /// All shared names live in one preferences.json file, loaded once and reread only when its
        /// path changes, while Xamarin.Essentials keeps them in the platform's own store.
        /// </summary>
        private static Dictionary<string, string> Shared(string sharedName)
        {
            var file = Path.Combine(AppDataFolder.Path, "preferences.json");
            if (_data == null || file != _file)
            {
                _file = file;
                _data = File.Exists(file)
                    ? JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(file))
                    : null;
                _data ??= new Dictionary<string, Dictionary<string, string>>();
            }
            sharedName ??= DefaultName;
            if (!_data.TryGetValue(sharedName, out var values))
            {
                _data[sharedName] = values = new Dictionary<string, string>();
            }
            return values;
        }

        private static void Save() => File.WriteAllText(_file, JsonConvert.SerializeObject(_data, Formatting.Indented));

        private static T Read<T>(string key, T defaultValue, string sharedName, Func<string, T> parse)
        {
            lock (Sync)
            {
                return Shared(sharedName).TryGetValue(key, out var raw) && raw != null ? parse(raw) : defaultValue;
            }
        }

        /// <summary>
        /// Every write rewrites the whole file; a null value removes the key, as in
        /// Xamarin.Essentials.
        /// </summary>
        private static void Write(string key, string value, string sharedName)
        {
            lock (Sync)
            {
                var values = Shared(sharedName);
                if (value == null)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }
                Save();
            }
        }

        /// <summary>
        /// No Clear method exists here, unlike Xamarin.Essentials.
        /// </summary>
        public static bool ContainsKey(string key) => ContainsKey(key, null);

        public static bool ContainsKey(string key, string sharedName)
        {
            lock (Sync)
            {
                return Shared(sharedName).ContainsKey(key);
            }
        }

        public static void Remove(string key) => Remove(key, null);

        public static void Remove(string key, string sharedName) => Write(key, null, sharedName);

        private static readonly IFormatProvider Inv = System.Globalization.CultureInfo.InvariantCulture;

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);
        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, null);
        public static int Get(string key, int defaultValue) => Get(key, defaultValue, null);
        public static double Get(string key, double defaultValue) => Get(key, defaultValue, null);
        public static float Get(string key, float defaultValue) => Get(key, defaultValue, null);
        public static long Get(string key, long defaultValue) => Get(key, defaultValue, null);
        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, null);

        public static string Get(string key, string defaultValue, string sharedName) => Read(key, defaultValue, sharedName, s => s);
        public static bool Get(string key, bool defaultValue, string sharedName) => Read(key, defaultValue, sharedName, bool.Parse);
        public static int Get(string key, int defaultValue, string sharedName) => Read(key, defaultValue, sharedName, s => int.Parse(s, Inv));
        public static double Get(string key, double defaultValue, string sharedName) => Read(key, defaultValue, sharedName, s => double.Parse(s, Inv));
        public static float Get(string key, float defaultValue, string sharedName) => Read(key, defaultValue, sharedName, s => float.Parse(s, Inv));
        public static long Get(string key, long defaultValue, string sharedName) => Read(key, defaultValue, sharedName, s => long.Parse(s, Inv));
        public static DateTime Get(string key, DateTime defaultValue, string sharedName) => Read(key, defaultValue, sharedName, s => DateTime.FromBinary(long.Parse(s, Inv)));

        public static void Set(string key, string value) => Set(key, value, null);
        public static void Set(string key, bool value) => Set(key, value, null);
        public static void Set(string key, int value) => Set(key, value, null);
        public static void Set(string key, double value) => Set(key, value, null);
        public static void Set(string key, float value) => Set(key, value, null);
        public static void Set(string key, long value) => Set(key, value, null);
        public static void Set(string key, DateTime value) => Set(key, value, null);

        public static void Set(string key, string value, string sharedName) => Write(key, value, sharedName);
        public static void Set(string key, bool value, string sharedName) => Write(key, value.ToString(), sharedName);
        public static void Set(string key, int value, string sharedName) => Write(key, value.ToString(Inv), sharedName);
        public static void Set(string key, double value, string sharedName) => Write(key, value.ToString("R", Inv), sharedName);
        public static void Set(string key, float value, string sharedName) => Write(key, value.ToString("R", Inv), sharedName);
        public static void Set(string key, long value, string sharedName) => Write(key, value.ToString(Inv), sharedName);
        public static void Set(string key, DateTime value, string sharedName) => Write(key, value.ToBinary().ToString(Inv), sharedName);
    }
}
