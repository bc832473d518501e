/*
 * Exposes iOS version checks as boolean flags. Each flag is true only on iOS when
 * NativeHelperService.BuildSdkVersion is at least the given release number, from 8 through 14.
 */
using Shared.Core.Dependency;
using Xamarin.Forms;

namespace Shared.Core
{
    public class IOsVersion
    {
        public static readonly bool iOS = Device.RuntimePlatform == Device.iOS;

        /// <summary>
        /// The &amp;&amp; stops before NativeHelperService is read on other platforms.
        /// </summary>
        private static bool BuildSdkVersion(int version) =>
            iOS &&
            NativeHelperService.BuildSdkVersion >= version;

        public static bool IOs8 => BuildSdkVersion(8);

        public static bool IOs9 => BuildSdkVersion(9);

        public static bool IOs10 => BuildSdkVersion(10);

        public static bool IOs11 => BuildSdkVersion(11);

        public static bool IOs12 => BuildSdkVersion(12);

        public static bool IOs13 => BuildSdkVersion(13);

        public static bool IOs14 => BuildSdkVersion(14);


    }
}
