// Stand-in for Xamarin.Essentials: what the app asks of other apps is recorded for the host and tests.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }

    internal sealed class RequestLog<T>
    {
        private readonly List<T> _items = new List<T>();

        public IReadOnlyList<T> Items
        {
            get
            {
                lock (_items)
                {
                    return _items.ToArray();
                }
            }
        }

        public void Add(T item)
        {
            lock (_items)
            {
                _items.Add(item);
            }
        }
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
        private static readonly RequestLog<Uri> Log = new RequestLog<Uri>();

        public static IReadOnlyList<Uri> Requests => Log.Items;

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri), new BrowserLaunchOptions());

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => OpenAsync(new Uri(uri), new BrowserLaunchOptions { LaunchMode = launchMode });

        public static Task OpenAsync(string uri, BrowserLaunchOptions options) => OpenAsync(new Uri(uri), options);

        public static Task OpenAsync(Uri uri) => OpenAsync(uri, new BrowserLaunchOptions());

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode) => OpenAsync(uri, new BrowserLaunchOptions { LaunchMode = launchMode });

        public static Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
        {
            Log.Add(uri ?? throw new ArgumentNullException(nameof(uri)));
            return Task.FromResult(true);
        }
    }

    public static class PhoneDialer
    {
        private static readonly RequestLog<string> Log = new RequestLog<string>();

        public static IReadOnlyList<string> Requests => Log.Items;

        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                throw new ArgumentNullException(nameof(number));
            }
            Log.Add(number);
        }
    }

    public class ShareTextRequest
    {
        public ShareTextRequest()
        {
        }

        public ShareTextRequest(string text) => Text = text;

        public ShareTextRequest(string text, string title)
        {
            Text = text;
            Title = title;
        }

        public string Title { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public string Uri { get; set; }
    }

    public static class Share
    {
        private static readonly RequestLog<ShareTextRequest> Log = new RequestLog<ShareTextRequest>();

        public static IReadOnlyList<ShareTextRequest> Requests => Log.Items;

        public static Task RequestAsync(string text) => RequestAsync(new ShareTextRequest(text));

        public static Task RequestAsync(string text, string title) => RequestAsync(new ShareTextRequest(text, title));

        public static Task RequestAsync(ShareTextRequest request)
        {
            Log.Add(request ?? throw new ArgumentNullException(nameof(request)));
            return Task.CompletedTask;
        }
    }

    public static class Clipboard
    {
        private static string _text;

        public static bool HasText => !string.IsNullOrEmpty(_text);

        public static Task SetTextAsync(string text)
        {
            _text = text;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(_text);
    }

    public class ContactPhone
    {
        public ContactPhone(string phoneNumber) => PhoneNumber = phoneNumber;

        public string PhoneNumber { get; }

        public override string ToString() => PhoneNumber;
    }

    public class ContactEmail
    {
        public ContactEmail(string emailAddress) => EmailAddress = emailAddress;

        public string EmailAddress { get; }

        public override string ToString() => EmailAddress;
    }

    public class Contact
    {
        public Contact(string id, string namePrefix, string givenName, string middleName, string familyName, string nameSuffix,
            IEnumerable<ContactPhone> phones, IEnumerable<ContactEmail> emails, string displayName = null)
        {
            Id = id;
            NamePrefix = namePrefix;
            GivenName = givenName;
            MiddleName = middleName;
            FamilyName = familyName;
            NameSuffix = nameSuffix;
            Phones = new List<ContactPhone>(phones ?? Array.Empty<ContactPhone>());
            Emails = new List<ContactEmail>(emails ?? Array.Empty<ContactEmail>());
            DisplayName = string.IsNullOrWhiteSpace(displayName)
                ? string.Join(" ", new[] { namePrefix, givenName, middleName, familyName, nameSuffix }).Trim()
                : displayName;
        }

        public string Id { get; }
        public string DisplayName { get; }
        public string NamePrefix { get; }
        public string GivenName { get; }
        public string MiddleName { get; }
        public string FamilyName { get; }
        public string NameSuffix { get; }
        public List<ContactPhone> Phones { get; }
        public List<ContactEmail> Emails { get; }

        public override string ToString() => DisplayName;
    }

    public static class Contacts
    {
        private static readonly Queue<Contact> Picks = new Queue<Contact>();

        public static void EnqueuePick(Contact contact)
        {
            lock (Picks)
            {
                Picks.Enqueue(contact);
            }
        }

        public static Task<Contact> PickContactAsync()
        {
            lock (Picks)
            {
                return Task.FromResult(Picks.Count > 0 ? Picks.Dequeue() : null);
            }
        }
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
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }
}
