using System;
using System.Threading.Tasks;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Core.Dependency
{
    /// <summary>Picks the user's photos. The platform sets PickPhoto to its gallery picker (a test may set its own).</summary>
    public static class MultiMedia
    {
        /// <summary>Asks the user for a photo; gives its file path, or null when the user picked none.</summary>
        public static Func<Task<string>> PickPhoto { get; set; } = () => Task.FromResult<string>(null);

        /// <summary>Picks the avatar photo; when the photos permission is refused, calls onDenied (e.g. to open the settings) and gives null.</summary>
        public static async Task<string> OpenAvatar(Action onDenied = null)
        {
            var status = await Permissions.CheckStatusAsync<PhotosPermission>();
            if (status != PermissionStatus.Granted)
            {
                status = await Permissions.RequestAsync<PhotosPermission>();
            }
            if (status != PermissionStatus.Granted)
            {
                onDenied?.Invoke();
                return null;
            }
            return await PickPhoto();
        }
    }
}
