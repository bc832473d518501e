// Stand-in for Xamarin.Essentials: what the app asks of other apps succeeds at once; the numbers dialled are recorded for
// the host and tests.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public enum BrowserTitleMode
    {
        Default,
        Show,
        Hide
    }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchMode LaunchMode { get; set; }
        public BrowserTitleMode TitleMode { get; set; }
        public Color? PreferredToolbarColor { get; set; }
        public Color? PreferredControlColor { get; set; }
    }

    public static class Browser
    {
        /// <summary>
        /// Neither overload opens a browser; the options are ignored and only a null Uri or
        /// malformed text throws.
        /// </summary>
        public static Task OpenAsync(string uri, BrowserLaunchOptions options) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        private static readonly List<string> Dialled = new List<string>();

        /// <summary>
        /// Requests has no Xamarin.Essentials counterpart; it returns a copy of the numbers passed
        /// to Open, in order, since nothing is dialled.
        /// </summary>
        public static IReadOnlyList<string> Requests
        {
            get
            {
                lock (Dialled)
                {
                    return Dialled.ToArray();
                }
            }
        }

        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                throw new ArgumentNullException(nameof(number));
            }
            lock (Dialled)
            {
                Dialled.Add(number);
            }
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            return Task.CompletedTask;
        }
    }

    public static class Clipboard
    {
        /// <summary>
        /// The text is dropped, and there is no way to read it back.
        /// </summary>
        public static Task SetTextAsync(string text) => Task.CompletedTask;
    }

    public class ContactPhone
    {
        public string PhoneNumber { get; }
    }

    /// <summary>A picked contact; no contact book is reached here, so none is ever picked.</summary>
    public class Contact
    {
        public string DisplayName { get; }
        public string GivenName { get; }
        public string MiddleName { get; }
        public string FamilyName { get; }
        public List<ContactPhone> Phones { get; }
    }

    public static class Contacts
    {
        public static Task<Contact> PickContactAsync() => Task.FromResult<Contact>(null);
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }

    public static class Permissions
    {
        public abstract class BasePermission
        {
            /// <summary>
            /// Every permission reports Granted without asking the user.
            /// </summary>
            public virtual Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

            public virtual Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
        }

        public class ContactsRead : BasePermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();
    }

    public static class Vibration
    {
        public static void Vibrate()
        {
        }

        public static void Vibrate(TimeSpan duration)
        {
        }

        public static void Cancel()
        {
        }
    }

    public static class Flashlight
    {
        public static Task TurnOnAsync() => Task.CompletedTask;

        public static Task TurnOffAsync() => Task.CompletedTask;
    }

    public enum EnergySaverStatus
    {
        Unknown,
        On,
        Off
    }

    public static class Battery
    {
        public static EnergySaverStatus EnergySaverStatus => EnergySaverStatus.Off;
    }

    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access) => NetworkAccess = access;

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        /// <summary>
        /// The event is never raised here, and access is fixed at Internet.
        /// </summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }
}
