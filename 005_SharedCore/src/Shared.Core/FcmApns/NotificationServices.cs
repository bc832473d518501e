using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Shared.Core.FcmApns
{
    /// <summary>
    /// The user's consent to notifications (Android 13's POST_NOTIFICATIONS, iOS authorisation).
    /// A platform registers its own with DependencyService.RegisterSingleton; the default is a desktop that shows them without asking.
    /// </summary>
    public class NotificationDependencyService
    {
        private static readonly NotificationDependencyService Default = new NotificationDependencyService();

        public static NotificationDependencyService Current => DependencyService.Get<NotificationDependencyService>() ?? Default;

        public bool? IsPermitted { get; protected set; }

        /// <summary>Asks the user once; answers whether notifications may be shown.</summary>
        public virtual Task<bool> RequestUserNotificationPermissionAsync()
        {
            IsPermitted ??= true;
            return Task.FromResult(IsPermitted.Value);
        }
    }

    /// <summary>The push token of this install (Firebase Cloud Messaging), given by the platform when it gets one.</summary>
    public static class FirebaseNotificationService
    {
        private static TaskCompletionSource<string> _token = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

        /// <summary>How long GetToken waits for the platform's token.</summary>
        public static TimeSpan TokenTimeout { get; set; } = TimeSpan.FromSeconds(1);

        /// <summary>Called by the platform with a new token; refreshes the one kept in CoreStore.</summary>
        public static void OnNewToken(string token)
        {
            CoreStore.Current.TokenFirebase = token;
            if (!_token.TrySetResult(token))
            {
                _token = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                _token.TrySetResult(token);
            }
        }

        /// <summary>The token, or null when the platform gives none in time (a desktop has no push service).</summary>
        public static async Task<string> GetToken()
        {
            var task = _token.Task;
            return await Task.WhenAny(task, Task.Delay(TokenTimeout)) == task ? task.Result : null;
        }
    }
}
