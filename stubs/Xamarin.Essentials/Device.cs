// Stand-in for Xamarin.Essentials: facts of the machine the app runs on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        private static Assembly Entry => Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

        public static string Name => Entry.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? Entry.GetName().Name;

        public static string PackageName => Entry.GetName().Name;

        public static Version Version => Entry.GetName().Version ?? new Version(1, 0, 0, 0);

        public static string VersionString => Version.ToString(3);

        /// <summary>
        /// The build comes from the assembly version's revision, 0 when the version has none
        /// (Revision -1), not from a platform build number as in Xamarin.Essentials.
        /// </summary>
        public static string BuildString => Math.Max(Version.Revision, 0).ToString();
    }

    /// <summary>
    /// Only Create and ToString exist here, with no equality or named platforms such as Android and
    /// iOS, which Xamarin.Essentials offers.
    /// </summary>
    public readonly struct DevicePlatform
    {
        private readonly string _name;

        private DevicePlatform(string name) => _name = name;

        public static DevicePlatform Create(string name) => new DevicePlatform(name);

        public override string ToString() => _name ?? string.Empty;
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        private readonly string _name;

        private DeviceIdiom(string name) => _name = name;

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");
        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");
        public static DeviceIdiom Desktop { get; } = new DeviceIdiom("Desktop");
        public static DeviceIdiom TV { get; } = new DeviceIdiom("TV");
        public static DeviceIdiom Watch { get; } = new DeviceIdiom("Watch");
        public static DeviceIdiom Unknown { get; } = new DeviceIdiom("Unknown");

        public bool Equals(DeviceIdiom other) => string.Equals(_name, other._name, StringComparison.Ordinal);
        public override bool Equals(object obj) => obj is DeviceIdiom i && Equals(i);
        public override int GetHashCode() => _name?.GetHashCode() ?? 0;
        public override string ToString() => _name ?? string.Empty;
        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);
        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Model and manufacturer come from Linux DMI files, falling back to Unknown when a file is
        /// missing, empty or unreadable, where Xamarin.Essentials asks the device's platform.
        /// </summary>
        private static string Dmi(string name)
        {
            try
            {
                var file = Path.Combine("/sys/class/dmi/id", name);
                var text = File.Exists(file) ? File.ReadAllText(file).Trim() : null;
                return string.IsNullOrEmpty(text) ? "Unknown" : text;
            }
            catch (Exception)
            {
                return "Unknown";
            }
        }

        public static string Model => Dmi("product_name");

        public static string Manufacturer => Dmi("sys_vendor");

        public static string Name => Environment.MachineName;

        public static Version Version => Environment.OSVersion.Version;

        public static string VersionString => Version.ToString();

        public static DevicePlatform Platform =>
            DevicePlatform.Create(RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Windows"
                : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "macOS"
                : RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? "Linux" : "Unknown");

        public static DeviceIdiom Idiom => Xamarin.Forms.Device.Idiom switch
        {
            Xamarin.Forms.TargetIdiom.Phone => DeviceIdiom.Phone,
            Xamarin.Forms.TargetIdiom.Tablet => DeviceIdiom.Tablet,
            Xamarin.Forms.TargetIdiom.Desktop => DeviceIdiom.Desktop,
            Xamarin.Forms.TargetIdiom.TV => DeviceIdiom.TV,
            Xamarin.Forms.TargetIdiom.Watch => DeviceIdiom.Watch,
            _ => DeviceIdiom.Unknown
        };

        /// <summary>
        /// Virtual here means a Docker marker file exists or the DMI product name contains Virtual,
        /// not an emulator check as in Xamarin.Essentials.
        /// </summary>
        public static DeviceType DeviceType => File.Exists("/.dockerenv") || Dmi("product_name").Contains("Virtual") ? DeviceType.Virtual : DeviceType.Physical;
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        // The screen that the Forms stand-in lays a shown page out on, at density 3 (a 1080x1920 phone).
        public static DisplayInfo MainDisplayInfo { get; } = new DisplayInfo(Forms.Internals.PlatformHost.ScreenSize.Width * 3, Forms.Internals.PlatformHost.ScreenSize.Height * 3, 3);
    }

    public static class VersionTracking
    {
        private const string SharedName = "xamarin.essentials.versiontracking";
        private const string VersionsKey = "VersionTracking.Versions";
        private const string BuildsKey = "VersionTracking.Builds";

        private static readonly List<string> Versions;
        private static readonly List<string> Builds;

        /// <summary>
        /// History is recorded on first access to any member here, while Xamarin.Essentials records
        /// it only when Track is called.
        /// </summary>
        static VersionTracking()
        {
            IsFirstLaunchEver = !Preferences.ContainsKey(VersionsKey, SharedName);
            Versions = Load(VersionsKey);
            Builds = Load(BuildsKey);
            IsFirstLaunchForCurrentVersion = !Versions.Contains(CurrentVersion);
            IsFirstLaunchForCurrentBuild = !Builds.Contains(CurrentBuild);
            if (IsFirstLaunchForCurrentVersion)
            {
                Versions.Add(CurrentVersion);
            }
            if (IsFirstLaunchForCurrentBuild)
            {
                Builds.Add(CurrentBuild);
            }
            Preferences.Set(VersionsKey, string.Join("|", Versions), SharedName);
            Preferences.Set(BuildsKey, string.Join("|", Builds), SharedName);
        }

        private static List<string> Load(string key) =>
            (Preferences.Get(key, null, SharedName) ?? string.Empty).Split('|', StringSplitOptions.RemoveEmptyEntries).ToList();

        private static string Previous(List<string> list, string current)
        {
            var index = list.IndexOf(current);
            return index > 0 ? list[index - 1] : null;
        }

        public static bool IsFirstLaunchEver { get; }
        public static bool IsFirstLaunchForCurrentVersion { get; }
        public static bool IsFirstLaunchForCurrentBuild { get; }
        public static string CurrentVersion => AppInfo.VersionString;
        public static string CurrentBuild => AppInfo.BuildString;
        public static string PreviousVersion => Previous(Versions, CurrentVersion);
        public static string PreviousBuild => Previous(Builds, CurrentBuild);
        public static string FirstInstalledVersion => Versions.FirstOrDefault();
        public static string FirstInstalledBuild => Builds.FirstOrDefault();
        public static IEnumerable<string> VersionHistory => Versions.ToArray();
        public static IEnumerable<string> BuildHistory => Builds.ToArray();
    }
}
