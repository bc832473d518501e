using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Fcm;
using Shared.Core.Dialog;
using FENRINEX.Host;
using Shared.Business.Components.Register;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Xamarin.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using Shared.Connect;
using Syncfusion.ListView.XForms;
using Xamarin.Forms.Internals;
using Xunit;
using Xunit.Sdk;

// Static state (NetStore, ConnectionManager, the main-thread queue, the stores) is process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: FENRINEX.Tests.BookingPageSettles]

namespace FENRINEX.Tests
{
    internal static class TestEnvironment
    {
        /// <summary>
        /// Every store of the run (Realm files, preferences) goes to a folder of its own, made before any store opens.
        /// </summary>
        [ModuleInitializer]
        internal static void IsolateStoredData()
        {
            var folder = Path.Combine(Path.GetTempPath(), "fenrinex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            AppDomain.CurrentDomain.ProcessExit += (_, _) =>
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (IOException)
                {
                }
            };
        }

        /// <summary>
        /// Runs the main-thread queue until the condition holds (10 s at most).
        /// </summary>
        public static void Until(Func<bool> condition, string what)
        {
            if (!MainThreadQueue.RunUntil(condition, TimeSpan.FromSeconds(10)))
            {
                var screen = PlatformHost.VisiblePage is Page page ? AppHost.Describe(page) : "no page";
                var dialogs = string.Join(", ", PopupNavigation.Instance.PopupStack.Select(p => p.GetType().Name));
                Assert.Fail($"timed out waiting for {what}; the screen: {screen}; dialogs: {dialogs}");
            }
        }

        /// <summary>
        /// Waits for the price that the booking confirmation shows, as a user does before booking: the confirm panel asks it
        /// half a second after the panel gets its size, behind a waiting dialog.
        /// </summary>
        public static void UntilPriced()
        {
            MainThreadQueue.RunUntil(() => false, TimeSpan.FromMilliseconds(600));
            Until(() => CurrentPage<BookingPageViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentViewModel confirm
                        && !string.IsNullOrEmpty(confirm.ConfirmBookingProperty.ActiveVehicleTypeModel?.PriceEstimate?.Text)
                        && !PopupNavigation.Instance.PopupStack.Any(), "the price");
        }

        /// <summary>
        /// The view model of the page on top.
        /// </summary>
        public static T ViewModel<T>() where T : class => PlatformHost.VisiblePage?.BindingContext as T;

        /// <summary>
        /// The view model of the main page's current page (through navigation and tab containers).
        /// </summary>
        public static T CurrentPage<T>() where T : class
        {
            var page = Application.Current.MainPage;
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
            {
                page = container.CurrentPage;
            }
            return page?.BindingContext as T;
        }

        public static IEnumerable<Element> Tree(Element element) =>
            new[] { element }.Concat(element.LogicalChildren.SelectMany(Tree));

        /// <summary>
        /// A push's data as the push service hands it in (keys <c>type</c> and <c>datas</c>).
        /// </summary>
        public static Dictionary<string, string> Push(NotificationType type, object datas) => new Dictionary<string, string>
        {
            ["type"] = ((int)type).ToString(),
            ["datas"] = JsonConvert.SerializeObject(datas),
        };

        /// <summary>
        /// Whether a line of the server's log starts so and holds the part.
        /// </summary>
        public static bool Logged(List<string> calls, string start, string part = "")
        {
            lock (calls)
            {
                return calls.Any(line => line.StartsWith(start) && line.Contains(part));
            }
        }

        /// <summary>
        /// Taps, after the half second between two taps, the button or the view that the page shows and whose gesture runs
        /// the command (for that item, when one is given).
        /// </summary>
        public static void Tap(Element root, ICommand command, object item = null)
        {
            MainThreadQueue.RunUntil(() => false, TimeSpan.FromMilliseconds(600));
            var view = Tree(root).OfType<View>().FirstOrDefault(v => IsShown(v) && (v is Button b ? b.Command == command && (item == null || b.CommandParameter == item)
                : v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => g.Command == command && (item == null || g.CommandParameter == item))));
            Assert.True(view != null, "a view shown that runs the command");
            if (view is Button button)
            {
                button.Command.Execute(button.CommandParameter);
                return;
            }
            view.GestureRecognizers.OfType<TapGestureRecognizer>().First(g => g.Command == command).SendTapped(view);
        }

        private static bool IsShown(Element element) => element == null || element is not VisualElement { IsVisible: false } && IsShown(element.Parent);

        /// <summary>
        /// The dialog on top, once one is shown.
        /// </summary>
        public static AbstractPopup Dialog()
        {
            Until(() => PopupNavigation.Instance.PopupStack.OfType<AbstractPopup>().Any(), "a dialog");
            return PopupNavigation.Instance.PopupStack.OfType<AbstractPopup>().Last();
        }

        /// <summary>
        /// Taps the accept button or label of the dialog on top.
        /// </summary>
        public static void Accept()
        {
            var dialog = Dialog();
            TapText(dialog, dialog.AcceptLabel);
        }

        /// <summary>
        /// Taps the button, or the label's tappable view, that shows the text.
        /// </summary>
        public static void TapText(Element root, string text)
        {
            Element element = Tree(root).OfType<View>().First(v => IsShown(v) && ((v as Label)?.Text == text || (v as Button)?.Text == text));
            if (element is Button button)
            {
                button.Command.Execute(button.CommandParameter);
                return;
            }
            while (element is not View { GestureRecognizers.Count: > 0 })
            {
                element = element.Parent;
            }
            var view = (View)element;
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>())
            {
                tap.SendTapped(view);
            }
        }

        /// <summary>
        /// Starts the app on the server and signs in by one-time code when not signed in; answers whether it was signed in.
        /// A theme other than WeldeMex names its home page.
        /// </summary>
        public static bool StartSignedIn(TaxiServer.Server server, string phone, Func<bool> isHome = null)
        {
            isHome ??= IsHome;
            new AppHost().Start($"127.0.0.1:{server.HttpPort}:{server.TcpPort}");
            Until(() => ViewModel<SignInPageViewModel>() != null || isHome(), "the first page");
            if (isHome())
            {
                return true;
            }
            SignInByCode(server, phone);
            Until(isHome, "the dashboard");
            return false;
        }

        /// <summary>
        /// Taps the row of the list of these items that shows all these texts, once it is shown; answers the row's view.
        /// </summary>
        public static View TapRow(System.Collections.IEnumerable items, params string[] texts)
        {
            SfListView list = null;
            object row = null;
            Until(() => (list = Tree(PlatformHost.VisiblePage).OfType<SfListView>().FirstOrDefault(l => l.ItemsSource != null && l.ItemsSource == items)) != null
                        && (row = items.Cast<object>().FirstOrDefault(item => list.GetItemView(item) is View view
                            && texts.All(text => Tree(view).OfType<Label>().Any(l => l.Text == text)))) != null, "the row of " + texts[0]);
            list.SendItemTapped(row);
            return (View)list.GetItemView(row);
        }

        /// <summary>
        /// On the sign-in page: the phone (an account named Minh), then the one-time code that the server sent.
        /// </summary>
        public static void SignInByCode(TaxiServer.Server server, string phone)
        {
            server.State.GetOrAddAccount(phone).Name = "Minh";
            var signIn = ViewModel<SignInPageViewModel>();
            signIn.PhoneNumber.Text = phone;
            signIn.DoSignInCommand.Execute(null);
            Until(() => ViewModel<ValidateSmsV2ViewModel>() != null, "the code page");
            var validate = ViewModel<ValidateSmsV2ViewModel>();
            var code = server.LastCode(phone);
            for (var i = 0; i < code.Length; i++)
            {
                validate.Entries[i].Text = code[i].ToString();
            }
            validate.VerifyByPhoneCommand.Execute(null);
        }

        // The home of the WeldeMex theme, or of the dashboard theme (APP_THEME 2).
        private static bool IsHome() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor or Shared.Business.Components.Dashboard.HomeDashboardTabPage;
    }

    /// <summary>
    /// A booking confirmation left open by a test still runs its panel's size change half a second after the panel got its
    /// size (the map's padding, the price); the main-thread queue runs that long after the test that started the app, so
    /// that this work does not reach into the next test.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class BookingPageSettlesAttribute : BeforeAfterTestAttribute
    {
        private Application _app;

        public override void Before(MethodInfo methodUnderTest) => _app = Application.Current;

        public override void After(MethodInfo methodUnderTest)
        {
            if (Application.Current != _app && TestEnvironment.Tree(Application.Current.MainPage).Any(e => e.BindingContext is BookingConfirmFragmentViewModel))
            {
                MainThreadQueue.RunUntil(() => false, TimeSpan.FromMilliseconds(700));
            }
        }
    }

    /// <summary>
    /// The server stand-in, in-process on loopback; the trip moves only on the test's commands.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public TaxiServer.Server Server { get; } =
            new TaxiServer.Server { StepDelay = 200, AutoPlay = false, Log = _ => { } }.Start(TaxiServer.Server.FreePort(), 0);

        public TaxiServer.Server Use()
        {
            NetStore.Current.RegistryMajorDomain("127.0.0.1", Server.TcpPort, Server.HttpUrl);
            NetStore.Current.RegistryMinorDomain(null, 0, null);
            return Server;
        }

        public void Dispose() => Server.Stop();
    }

    [CollectionDefinition(Name)]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
        public const string Name = "server";
    }
}
