using Xamarin.Forms;

namespace Shared.Core.Dependency
{
    /// <summary>
    /// The phone's sound policy: the ringing of a booking must pass through "do not disturb" (Android's notification policy access).
    /// A platform registers its own with DependencyService.RegisterSingleton; the default is a desktop, which has no such mode.
    /// </summary>
    public class VolumeManager
    {
        private static readonly VolumeManager Default = new VolumeManager();

        public static VolumeManager Current => DependencyService.Get<VolumeManager>() ?? Default;

        /// <summary>Whether the app may sound while the phone is in "do not disturb".</summary>
        public virtual bool IsPermissionDoNotDisturbMode() => true;

        /// <summary>Opens the system screen where the user grants that access.</summary>
        public virtual void OpenDoNotDisturbSettingPermission() => NativeHelperService.Current.OpenAppSetting("notification_policy_access");
    }
}
