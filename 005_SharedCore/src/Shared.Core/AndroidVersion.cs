/*
 * Exposes Android API-level checks as boolean flags. Each flag returns true only when the app runs
 * on Android and the level reported by NativeHelperService is at least the given number. The Build
 * flags compare the device's level, and the Target flags compare the app's target level. On a
 * device at level 30, R is true and S is false.
 */
using Shared.Core.Dependency;
using Xamarin.Forms;

namespace Shared.Core
{
    public static class AndroidVersion
    {
        public static readonly bool Android = Device.RuntimePlatform == Device.Android;

        /// <summary>
        /// Because &amp;&amp; short-circuits, NativeHelperService is never read off Android, and
        /// the result is false there.
        /// </summary>
        private static bool BuildSdkVersion(int version) =>
            Android &&
            NativeHelperService.BuildSdkVersion >= version; // VERSION_CODES

        /// <summary>
        /// This compares the target level the app declares, not the device level, so TargetR and R
        /// can differ on the same device.
        /// </summary>
        private static bool TargetSdkVersion(int version) =>
            Android &&
            NativeHelperService.TargetSdkVersion >= version; // VERSION_CODES

        public static bool Kitkat => BuildSdkVersion(19);

        public static bool KitkatWatch => BuildSdkVersion(20);

        public static bool Lollipop => BuildSdkVersion(21);

        public static bool LollipopMr1 => BuildSdkVersion(22);

        public static bool Marshmallow => BuildSdkVersion(23);

        public static bool Nougat => BuildSdkVersion(24);

        public static bool NougatMr1 => BuildSdkVersion(25);

        public static bool Oreo => BuildSdkVersion(26);

        public static bool OreoMr1 => BuildSdkVersion(27);

        public static bool Pie => BuildSdkVersion(28);

        public static bool Q => BuildSdkVersion(29);

        public static bool TargetQ => TargetSdkVersion(29);

        public static bool R => BuildSdkVersion(30);

        public static bool TargetR => TargetSdkVersion(30);

        public static bool S => BuildSdkVersion(31);

        public static bool TargetS => TargetSdkVersion(31);

        /// <summary>
        /// T asks for level 33, and there is no flag for level 32.
        /// </summary>
        public static bool T => BuildSdkVersion(33);

        public static bool U => BuildSdkVersion(34);


    }
}
