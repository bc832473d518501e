// Host example: does the part of the Android head for FENRINEX on this machine (start, life cycle, main thread).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Shared.Business.Storage;
using Shared.Core.Dependency;
using Shared.Business.Utilities;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Data.RealmEntity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FENRINEX.Host
{
    /// <summary>
    /// Stands in for a device. Start boots the App, and then Run, or repeated RunPending calls,
    /// drive the main-thread queue while the events report pages and alerts.
    /// </summary>
    public class AppHost
    {
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        /// <summary>
        /// This is the clock time already passed to the queue, so each RunPending advances the
        /// queue only by the time since the previous call.
        /// </summary>
        private TimeSpan _ran;

        public App App { get; private set; }

        public event Action<Page> PageShown;

        // A dialog of DisplayAlert; the host answers it with its cancel button.
        public event Action<AlertArguments> AlertShown;

        // The device's position, "<lat>,<lng>", as its location service gives it.
        public string Position { get; set; }

        // A photo file, handed to the app when it asks the device's gallery for one.
        public string Photo { get; set; }

        // server: "<host>:<http port>:<tcp port>", the server stand-in on this machine.
        public App Start(string server)
        {
            var parts = server.Split(':');
            var http = $"http://{parts[0]}:{parts[1]}";
            Forms.Init();
            // The context is installed before the App exists, so awaits on this thread during App
            // construction and startup resume through it.
            SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext());
            // Every alert is reported and then answered false, which DisplayAlert returns as the
            // cancel choice, so code awaiting an alert continues without input.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                AlertShown?.Invoke(alert);
                alert.SetResult(false);
            });
            // Position and Photo are read only here, so they must be set before Start;
            // "35.6,139.7" gives latitude 35.6 and longitude 139.7, parsed in invariant culture.
            if (Position != null)
            {
                var position = Position.Split(',');
                Geolocation.SetLocation(double.Parse(position[0], CultureInfo.InvariantCulture), double.Parse(position[1], CultureInfo.InvariantCulture));
            }
            if (Photo != null)
            {
                MultiMedia.PickPhoto = () => Task.FromResult(Photo);
            }
            // The version URL and both gateway host records point at the HTTP address of the local
            // server.
            UiUtils.VersionUrl = http;
            App = new App();
            SessionStore.RegistryDomain(parts[0], int.Parse(parts[2]), http, http);
            HostRealmDao.Insert(new HostRealm { Key = (int)HostRealmKey.GateWay1, HttpDomain = http });
            HostRealmDao.Insert(new HostRealm { Key = (int)HostRealmKey.GateWay2, HttpDomain = http });
            // The handler is subscribed before SendStart, so the first page that appears is
            // reported too.
            App.PageAppearing += (sender, page) => PageShown?.Invoke(page);
            // A restart from the app runs Start again with the same server string.
            DependencyService.RegisterSingleton<NativeHelperService>(new HostNativeHelper(() => Start(server)));
            App.SendStart();
            RunPending();
            return App;
        }

        // Runs the main-thread queue, its timers following the real clock.
        public int RunPending()
        {
            // For example, with the last call at 1.20 s and now at 1.25 s, the queue advances by
            // 50 ms and _ran becomes 1.25 s.
            var now = _clock.Elapsed;
            var ran = MainThreadQueue.Advance(now - _ran);
            _ran = now;
            return ran;
        }

        public void Run(CancellationToken token)
        {
            // With CancellationToken.None this loop never ends; each pass runs due work and then
            // waits for new work, with a 50 ms limit.
            while (!token.IsCancellationRequested)
            {
                RunPending();
                MainThreadQueue.WaitForWork(TimeSpan.FromMilliseconds(50));
            }
        }

        /// <summary>
        /// Gives a header "[PageType] Title", then one indented "Type: text" line for each visible
        /// Label, Entry or Button with non-blank text, found depth-first; an empty Entry shows its
        /// placeholder.
        /// </summary>
        public static string Describe(Page page)
        {
            var text = new StringBuilder($"[{page.GetType().Name}] {page.Title}");
            foreach (var element in Descendants(page).OfType<VisualElement>().Where(IsShown))
            {
                var value = element switch
                {
                    Label label => label.Text ?? label.FormattedText?.ToString(),
                    Entry entry => string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text,
                    Button button => button.Text,
                    _ => null
                };
                if (!string.IsNullOrWhiteSpace(value))
                    text.Append("\n  ").Append(element.GetType().Name).Append(": ").Append(value.Trim());
            }
            return text.ToString();
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            foreach (var child in element.LogicalChildren)
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                    yield return descendant;
            }
        }

        // The Android head restarts its activity: the app starts anew on the same server.
        private sealed class HostNativeHelper : NativeHelperService
        {
            private readonly Action _restart;

            public HostNativeHelper(Action restart) => _restart = restart;

            public override void RestartActivity() => Device.BeginInvokeOnMainThread(_restart);
        }

        /// <summary>
        /// An element is hidden if it or any VisualElement ancestor has IsVisible false; ancestors
        /// that are not VisualElements are skipped.
        /// </summary>
        private static bool IsShown(VisualElement element)
        {
            for (Element e = element; e != null; e = e.Parent)
            {
                if (e is VisualElement v && !v.IsVisible)
                    return false;
            }
            return true;
        }
    }
}
