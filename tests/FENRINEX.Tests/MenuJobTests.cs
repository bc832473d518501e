/*
 * Starts the app under theme 1 against the shared test server, signs in and works the booking
 * home's side menu by tapping its list items. It then checks each page an item opens, and the
 * overview shown after sign-in. StartNewUi and Leave bracket each test: StartNewUi sets the
 * server's AppTheme, starts AppHost, signs in when the sign-in page shows and closes the first-run
 * popup news. Leave clears the theme and deletes stored users. TapMenu and OpenFromMenu are the
 * shared path for opening a list page from the drawer, reading its rows and returning to the home.
 */
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Shared.Business.Components.FixedContract;
using Shared.Business.Components.FixedRoute;
using Shared.Business.Components.FixedTruck;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Notify;
using Shared.Business.Components.Register;
using Newtonsoft.Json;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Core.Resources;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Form;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using static FENRINEX.Tests.TestEnvironment;

namespace FENRINEX.Tests
{
    // The side menu of the booking home under NewUi (theme 1) and the fixed routes, trucks, contract cars and news it opens.
    [Collection(ServerCollection.Name)]
    public class MenuJobTests
    {
        private const string Phone = "0907000001";
        private readonly ServerFixture _fixture;

        public MenuJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void SideMenuOpensFixedRoutesTrucksAndContract()
        {
            var home = StartNewUi(_fixture.Server, Phone);
            try
            {
                var names = home.Header.DrawerMenus.Select(m => m.DrawerName).ToList();
                // The first seven drawer entries must come in exactly this order. The Switchboard
                // entry only has to be present somewhere in the list.
                Assert.Equal(new[] { Strings.HomeScreenTitle, Strings.HomeFixedRoute, Strings.HomeFixedContract, Strings.HomeFixedTruck, Strings.HomeHistoryTitle, Strings.HomePromotionTitle, Strings.AlertDialogTitle }, names.Take(7));
                Assert.Contains(Strings.Switchboard, names);

                // OpenFromMenu returns to the home before it answers, so these three pages open
                // one after another from the same drawer.
                Assert.Equal("Hà Nội - Hải Phòng", OpenFromMenu<FixedRouteViewModel, FixedRouteModel>(home, Strings.HomeFixedRoute).First().RouteName);
                var trucks = OpenFromMenu<FixedTruckViewModel, FixedTruckModel>(home, Strings.HomeFixedTruck);
                // Plates are sorted before comparing, because the list order is not part of the
                // check.
                Assert.Equal(new[] { "29C-555.01", "29C-555.02" }, trucks.Select(t => t.VehiclePlate).OrderBy(p => p));
                Assert.Equal("30H-246.80", OpenFromMenu<FixedContractViewModel, FixedContractModel>(home, Strings.HomeFixedContract).Single().VehiclePlate);

                // The Article item: the operator's news (CustomerNews), newest first.
                TapMenu(home, Strings.AlertDialogTitle);
                NotifyTabViewViewModel News() => Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<NotifyTabViewViewModel>().FirstOrDefault();
                Until(() => News()?.DataSet?.Count > 0, "the news");
                // News titles must follow the server's news sorted by Date, newest first.
                Assert.Equal(_fixture.Server.State.News.OrderByDescending(n => n.Date).Select(n => n.Title), News().DataSet.Select(a => a.TitleVi));
                Assert.DoesNotContain(Strings.NoResult, AppHost.Describe(PlatformHost.VisiblePage));
                // SendBackButtonPressed() && false is always false, so the condition holds only
                // once the home is current. Each poll that finds another page presses back, and
                // `||` stops the presses as soon as the home shows.
                Until(() => CurrentPage<BookingPageOfNewUiViewModel>() != null || PlatformHost.SendBackButtonPressed() && false, "the home");
            }
            finally
            {
                // Runs even when an assertion fails, so later tests in the collection start
                // without the theme and signed out.
                Leave(_fixture.Server);
            }
        }

        // With the overview setting on, the overview (GetOverview) shows once after sign-in.
        [Fact]
        public void OverviewAfterSignIn()
        {
            var server = _fixture.Server;
            // Turns the overview on for the server's ACCOUNT setting: a JSON body with isOverView
            // true, tagged as "Json".
            server.Settings["ACCOUNT"] = (JsonConvert.SerializeObject(new { isOverView = true }), "Json");
            // The local flag is set as well. After the overview has shown it must read false, as
            // the callback asserts.
            SharedCache.IsShowOverView = true;
            try
            {
                // The overview appears between sign-in and the home, so its checks run in the
                // afterSignIn action.
                StartNewUi(server, "0907000006", () =>
                {
                    Until(() => CurrentPage<OverviewPageViewModel>()?.DataSet?.Count > 0, "the overview");
                    Assert.Equal("Đặt xe trong vài giây", CurrentPage<OverviewPageViewModel>().DataSet[0].Model.Title);
                    Assert.False(SharedCache.IsShowOverView);
                    var page = PlatformHost.VisiblePage;
                    Assert.Contains("Label: Đặt xe trong vài giây", AppHost.Describe(page));
                    Assert.DoesNotContain(Strings.NoResult, AppHost.Describe(page));
                    // Skipped on to the home, which stops the overview's turning of its pages.
                    Tap(page, CurrentPage<OverviewPageViewModel>().SkipCommand);
                });
            }
            finally
            {
                // Removes the setting so other tests see the server without the overview.
                server.Settings.TryRemove("ACCOUNT", out _);
                Leave(server);
            }
        }

        // Taps the menu item and answers the rows of the list page it opens, then goes back.
        private static List<TModel> OpenFromMenu<TViewModel, TModel>(BookingPageOfNewUiViewModel home, string name) where TViewModel : Shared.Core.MVVM.SearchWaitListViewViewModel<TModel> where TModel : Shared.Core.Interface.ITextSearched
        {
            TapMenu(home, name);
            // Waits until the opened list page's view model has rows, then copies them before
            // leaving the page.
            Until(() => CurrentPage<TViewModel>()?.DataSet?.Count > 0, name);
            var rows = CurrentPage<TViewModel>().DataSet.ToList();
            // Presses back on each poll until the booking home is current again; the `&& false`
            // keeps the press from ending the wait.
            Until(() => CurrentPage<BookingPageOfNewUiViewModel>() != null || PlatformHost.SendBackButtonPressed() && false, "the home");
            return rows;
        }

        private static void TapMenu(BookingPageOfNewUiViewModel home, string name)
        {
            // The condition is never true, so RunUntil only pumps the main-thread queue for 600
            // ms. That is longer than the half second the menu needs between taps.
            MainThreadQueue.RunUntil(() => false, System.TimeSpan.FromMilliseconds(600)); // the menu takes one tap each half second
            // Finds the drawer as the list view whose ItemsSource is the header's DrawerMenus,
            // then taps the entry with the matching name. First throws when no entry has that
            // name.
            var drawer = Tree(Application.Current.MainPage).OfType<SfListView>().First(l => l.ItemsSource == home.Header.DrawerMenus);
            drawer.SendItemTapped(home.Header.DrawerMenus.First(m => m.DrawerName == name));
        }

        /// <summary>
        /// Starts the app under NewUi (theme 1), signed in (running the action on the page after a sign-in); answers the booking home's view model.
        /// </summary>
        internal static BookingPageOfNewUiViewModel StartNewUi(TaxiServer.Server server, string phone, System.Action afterSignIn = null)
        {
            var calls = new List<string>();
            // Every server log line is collected under a lock so the popup-news request can be
            // looked for later.
            server.Log = line => { lock (calls) calls.Add(line); };
            server.AppTheme = 1;
            // The start string joins host, HTTP port and TCP port with colons.
            new AppHost().Start($"127.0.0.1:{server.HttpPort}:{server.TcpPort}");
            // The app may open already signed in from a stored user, so either the sign-in page or
            // the booking home ends the wait.
            Until(() => PlatformHost.VisiblePage is SignInPage || CurrentPage<BookingPageOfNewUiViewModel>() != null, "the first page");
            if (PlatformHost.VisiblePage is SignInPage)
            {
                SignInByCode(server, phone);
                // The action runs only when a sign-in actually happened here.
                afterSignIn?.Invoke();
            }
            Until(() => CurrentPage<BookingPageOfNewUiViewModel>() != null, "the booking home");
            // Waits for the PopupNewsV3 request so the two-second popup check below starts after
            // the news was asked for.
            Until(() => Logged(calls, "HTTP PopupNewsV3"), "the news popup");
            // On a first run the booking page shows the popup news: closed by its cancel label.
            if (MainThreadQueue.RunUntil(() => PlatformHost.VisiblePage is PopupPage { Content: NewsPopupV2 }, System.TimeSpan.FromSeconds(2)))
            {
                // The cancel label is taken as the first view in the popup that has a gesture
                // recognizer.
                var cancel = Tree(PlatformHost.VisiblePage).OfType<View>().First(v => v.GestureRecognizers.Count > 0);
                ((TapGestureRecognizer)cancel.GestureRecognizers[0]).SendTapped(cancel);
                Until(() => PlatformHost.VisiblePage is not PopupPage, "the popup closed");
            }
            return CurrentPage<BookingPageOfNewUiViewModel>();
        }

        /// <summary>
        /// Back to the app's own theme, signed out.
        /// </summary>
        internal static void Leave(TaxiServer.Server server)
        {
            server.AppTheme = null;
            UserDao.DeleteAll();
        }
    }
}
