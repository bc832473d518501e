/*
 * Empty BasePermission subclasses serve as type arguments for Xamarin.Essentials Permissions.
 * PermissionUtils, in a second namespace, checks their status and asks the user only when the
 * permission is not yet granted.
 */
using System.Threading.Tasks;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Core.Utilities
{
    public sealed class LocationPermission : Permissions.BasePermission
    {
    }

    public sealed class PhotosPermission : Permissions.BasePermission
    {
    }

    public sealed class CameraPermission : Permissions.BasePermission
    {
    }
}

namespace Shared.Business.Utilities
{
    /// <summary>The runtime permissions that the app asks for, through Xamarin.Essentials Permissions.</summary>
    public static class PermissionUtils
    {
        private static readonly string[] LocationPermissions =
        {
            "android.permission.ACCESS_FINE_LOCATION",
            "android.permission.ACCESS_COARSE_LOCATION"
        };

        /// <summary>
        /// Returns the shared array itself, so a caller that changes an element changes it for
        /// every later caller.
        /// </summary>
        public static string[] GetLocationPermissions() => LocationPermissions;

        public static async Task<bool> IsLocationPermission()
        {
            // Only checks the status; never shows a permission prompt.
            return await Permissions.CheckStatusAsync<LocationPermission>() == PermissionStatus.Granted;
        }

        public static Task<bool> RequestPermissionLocation() => RequestAsync<LocationPermission>();

        public static Task<bool> RequestWritePhotos() => RequestAsync<PhotosPermission>();

        /// <summary>
        /// Requests the same permission as RequestWritePhotos.
        /// </summary>
        public static Task<bool> RequestOpenPhotos() => RequestAsync<PhotosPermission>();

        public static async Task<PermissionStatus> CheckCameraPermissionV2()
        {
            var status = await Permissions.CheckStatusAsync<CameraPermission>();
            // Returns the status itself: Granted straight from the check, otherwise whatever the
            // request returns, such as Denied.
            return status == PermissionStatus.Granted ? status : await Permissions.RequestAsync<CameraPermission>();
        }

        private static async Task<bool> RequestAsync<T>() where T : Permissions.BasePermission, new()
        {
            // Checking first skips the prompt when the permission is already granted.
            if (await Permissions.CheckStatusAsync<T>() == PermissionStatus.Granted)
            {
                return true;
            }
            return await Permissions.RequestAsync<T>() == PermissionStatus.Granted;
        }
    }
}
