using System;
using System.IO;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Core.Dependency
{
    /// <summary>
    /// What the app asks of the phone's own system (settings screens, keyboard, device id, permissions).
    /// A platform registers its implementation with DependencyService.RegisterSingleton&lt;NativeHelperService&gt;;
    /// without one this default answers as a desktop host would: nothing to open, every permission granted.
    /// </summary>
    public class NativeHelperService
    {
        private const string DeviceKeyPreference = "NativeHelperService.DeviceKey";
        private static readonly NativeHelperService Default = new NativeHelperService();

        public static NativeHelperService Current => DependencyService.Get<NativeHelperService>() ?? Default;

        public static int BuildSdkVersion => Current.GetBuildSdkVersion();

        public static int TargetSdkVersion => Current.GetTargetSdkVersion();

        protected virtual int GetBuildSdkVersion() => 0;

        protected virtual int GetTargetSdkVersion() => 0;

        public static void StopApp() => Current.Stop();

        public static void RestartApp() => Current.RestartActivity();

        public static void OpenAppStore() => Current.OpenAppStore(AppInfo.PackageName);

        public static void OpenAppChrome()
        {
        }

        public virtual Thickness GetSafeAreaInset() => new Thickness(0);

        public virtual void CloseKeyboard()
        {
        }

        public virtual void OpenAppSetting(string setting = "")
        {
        }

        public virtual void OpenWifiSettings(int requestCode)
        {
        }

        public virtual void OpenRoamingSetting(int requestCode, object data)
        {
        }

        public virtual void OpenAppStore(string packageName)
        {
        }

        public virtual void SetStatusBarColor(Color color)
        {
        }

        public virtual string GetNetworkOperatorName() => string.Empty;

        /// <summary>A key of this install, made once and kept: (true when it was just made, the key).</summary>
        public virtual Tuple<bool, string> GetDeviceKey()
        {
            var key = Preferences.Get(DeviceKeyPreference, null);
            if (!string.IsNullOrEmpty(key))
            {
                return Tuple.Create(false, key);
            }

            key = Guid.NewGuid().ToString("N");
            Preferences.Set(DeviceKeyPreference, key);
            return Tuple.Create(true, key);
        }

        public virtual void RemoveDeviceKey() => Preferences.Remove(DeviceKeyPreference);

        public virtual string GetDatabasePath(string databaseName)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "Shared.Core");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, databaseName);
        }

        /// <summary>
        /// Asks for the permissions, then calls back (the handler's one enum parameter) with the outcome:
        /// location permissions give "Granted" or "Unknown" (refused), others "Success" or "Failure".
        /// A desktop has no runtime permission but the location one, asked through Essentials.
        /// </summary>
        public virtual async void CheckPermissions(string[] permissions, Delegate callback, int requestCode)
        {
            var isLocation = permissions?.Any(p => p != null && p.Contains("LOCATION")) == true;
            var granted = !isLocation || await Shared.Business.Utilities.PermissionUtils.RequestPermissionLocation();
            var stateName = isLocation ? (granted ? "Granted" : "Unknown") : (granted ? "Success" : "Failure");
            var stateType = callback?.Method.GetParameters().FirstOrDefault()?.ParameterType;
            if (stateType != null && stateType.IsEnum && Enum.TryParse(stateType, stateName, out var state))
            {
                callback.DynamicInvoke(state);
            }
        }

        public virtual void FinishActivity() => Stop();

        public virtual void RestartActivity()
        {
        }

        protected virtual void Stop()
        {
            CoreStore.Current.IsStopped = true;
        }
    }
}
