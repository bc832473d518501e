/*
 * Drives the app end to end under several of the server's APP_THEME values: each test switches the
 * theme, signs in with a phone of its own, and books or checks a tab through the UI helpers of
 * TestEnvironment. Every test pairs Start with Leave in a finally block. Start saves the server's
 * theme and sets the test's; Leave restores it and clears the booking state and, when the test did
 * the signing in, the stored users. The private helpers follow the screens in order: the
 * destination is picked on the search page, Priced or G7Confirmation waits for the priced
 * confirmation, and ToTheDriver moves the server's trip by commands until the driver shows, then
 * cancels it. All tests share the collection fixture's server, so the theme, cards, schedule and
 * settings a test sets there are undone in its finally block.
 */
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Search;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.CalviRio;
using Shared.Business.PartnerComponents.CynoVan;
using Shared.Business.PartnerComponents.GalteTix.Book;
using Shared.Business.PartnerComponents.GalteTix.Book.ViewCar;
using Shared.Business.PartnerComponents.GalteTix.Dashboard;
using Shared.Business.PartnerComponents.GalteTix.Wallet;
using Shared.Business.PartnerComponents.RalreRio.Confirm;
using Shared.Business.PartnerComponents.RalreRio.Confirm.BookForOther;
using Shared.Business.PartnerComponents.RalreRio.SearchAddressPage;
using Shared.Business.PartnerComponents.ZenmeRo7V2.Book;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Core.Dialog;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // The other themes, chosen by the server's APP_THEME setting: their homes, the destination search, the confirm fragments' price and the scheduled booking.
    [Collection(ServerCollection.Name)]
    public class ThemeJobTests
    {
        /// <summary>
        /// One fixture instance serves every test of the "server" collection, so the server behind
        /// it carries state from test to test.
        /// </summary>
        private readonly ServerFixture _fixture;
        /// <summary>
        /// The server's theme before this test, saved by Start and restored by Leave; xUnit makes a
        /// new class instance per test, so it never spans two tests.
        /// </summary>
        private int? _theme;

        /// <summary>
        /// xUnit passes in the collection's shared ServerFixture.
        /// </summary>
        public ThemeJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        // Dashboard (2): the home tab's promotions and highlight, the route, the priced confirmation, then the driver on the tracking view.
        [Fact]
        public void DashboardThemeBooksAHighlightToTheDriver()
        {
            // The home check is the dashboard tab page itself, because under theme 2 the default
            // IsHome of TestEnvironment would also accept it.
            var wasSignedIn = Start(2, () => PlatformHost.VisiblePage is HomeDashboardTabPage, out var calls);
            try
            {
                // The dashboard's view model sits on an element inside the tab page, so the tree
                // is searched rather than the page's own binding context.
                var dashboard = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewViewModel>().First();
                TestEnvironment.Until(() => dashboard.HighLightPlaces.DataSet?.Count > 0, "the highlights");
                // The home's promotions (GetSaleOffCodeV4): the highlighted one on top, the others among the bonuses.
                TestEnvironment.Until(() => dashboard.PromotionHighLightList.DataSet?.Count > 0 && dashboard.DashboardBonus.DataSet?.Count > 0, "the promotions of the home");
                // The first promotion from the server must be the only highlighted one; the second
                // must appear among the bonuses.
                Assert.Equal(_fixture.Server.State.SaleOffs[0].Title, dashboard.PromotionHighLightList.DataSet.Single().Name);
                Assert.Contains(dashboard.DashboardBonus.DataSet, b => b.Name == _fixture.Server.State.SaleOffs[1].Title);
                // Tapping the highlighted place opens the booking fragment with that place as the
                // destination.
                TestEnvironment.TapRow(dashboard.HighLightPlaces.DataSet, "Hồ Hoàn Kiếm");
                TestEnvironment.Until(() => Page() != null && TestEnvironment.Tree(Page()).OfType<BookingButtonView>().Any(), "the booking fragment");
                // Booking before the source address is resolved would leave the trip without a
                // pickup, so the test waits for it first.
                TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress?.FormattedAddress != null, "the source address");
                // The booking button's command is run directly rather than through a tap gesture.
                TestEnvironment.Tree(Page()).OfType<BookingButtonView>().First().Command.Execute(null);

                // Priced also checks that the price is shown on a label, not only held in the view
                // model.
                var confirm = Priced();
                TestEnvironment.Tap(Page(), confirm.Property.BookingCarCommand);
                ToTheDriver();
            }
            finally
            {
                // Runs even when an assertion fails, so the next test finds the server's theme and
                // the stores reset.
                Leave(wasSignedIn);
            }
        }

        // GalteTixDashboard (18): the home tab's highlight, the GalteTix confirmation, then the driver on the tracking view.
        [Fact]
        public void GalteTixThemeBooksAHighlightToTheDriver()
        {
            // The GalteTix home is recognised by its dashboard view model anywhere in the visible
            // page's tree.
            var wasSignedIn = Start(18, () => TestEnvironment.Tree(PlatformHost.VisiblePage).Any(e => e.BindingContext is DashboardTabViewGalteTixViewModel), out var calls);
            try
            {
                var dashboard = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewGalteTixViewModel>().First();
                TestEnvironment.Until(() => dashboard.HighLightPlaces.DataSet?.Count > 0, "the highlights");
                TestEnvironment.TapRow(dashboard.HighLightPlaces.DataSet, "Hồ Hoàn Kiếm");
                // This theme goes from the highlight straight to its own confirmation fragment,
                // with no separate booking button step.
                TestEnvironment.Until(() => Page() != null && TestEnvironment.Tree(Page()).OfType<BookingConfirmFragmentGalteTix>().Any(), "the GalteTix confirmation");
                // The fragment shows the pickup address, the vehicle type and the Book button.
                var fragment = TestEnvironment.Tree(Page()).OfType<BookingConfirmFragmentGalteTix>().First();
                // The pickup entry fills in asynchronously, so the test waits until its text ends
                // with the expected street, district and city.
                TestEnvironment.Until(() => TestEnvironment.Tree(fragment).OfType<Entry>().Single().Text?.EndsWith("Tràng Tiền, Hoàn Kiếm, Hà Nội") == true, "the pickup address");
                Assert.Contains(TestEnvironment.Tree(fragment).OfType<Label>(), l => l.Text == "Taxi 4 chỗ");
                // The Book button is found by its resource text, as a user would find it.
                TestEnvironment.TapText(fragment, Strings.BookTaxiBtn);
                // GalteTix shows the driver in its own fragment type, so the default
                // DriverInfoFragment check is replaced.
                ToTheDriver(view => view is DriverInfoFragmentGalteTix);
            }
            finally
            {
                Leave(wasSignedIn);
            }
        }

        // GalteTixDashboard (18): the wallet tab shows the card's balance, read again each time the tab is selected.
        [Fact]
        public void GalteTixWalletTabShowsTheNewBalance()
        {
            // Same phone as the other GalteTix test, 0907330018, so the card commands below
            // address this account.
            var wasSignedIn = Start(18, () => TestEnvironment.Tree(PlatformHost.VisiblePage).Any(e => e.BindingContext is DashboardTabViewGalteTixViewModel), out var calls);
            try
            {
                _fixture.Server.Command("card 0907330018"); // typed on the server's console
                // Posts 120000 to the card; Balance then selects the wallet tab and waits for that
                // amount.
                _fixture.Server.Command("post 0907330018 120000");
                Balance(120000);
                // After 120000 and -20000 the balance is 100000; leaving for the home tab and
                // coming back makes the wallet tab read it again.
                _fixture.Server.Command("post 0907330018 -20000");
                TabTo(Strings.HomeDashboard);
                Balance(100000);
            }
            finally
            {
                // Removes the card from the server directly, so later tests do not see it.
                _fixture.Server.Cards.TryRemove("0907330018", out _);
                Leave(wasSignedIn);
            }
        }

        // Taps the tab's header in the bottom bar; answers the tab view.
        private static SfTabView TabTo(string title)
        {
            // Exactly one header must carry the title; Single fails the test otherwise.
            var header = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<TabItemHeaderContent>().Single(h => h.Text == title);
            // The header is tapped through its single tap recognizer, as a touch would do.
            header.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(header);
            // Returns the first tab view in the page so that callers can read the selected tab.
            return TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<SfTabView>().First();
        }

        // The wallet tab, selected, shows the card's balance.
        private static void Balance(int money)
        {
            // Selecting the wallet tab is what triggers the balance read.
            var tabs = TabTo(Strings.WalletDashboard);
            // Matches the label text against Utils.FormatMoney, so the expected number goes
            // through the same formatting the app uses.
            TestEnvironment.Until(() => tabs.Items[tabs.SelectedIndex].Content is WalletTabView wallet
                                        && TestEnvironment.Tree(wallet).OfType<Label>().Any(l => l.Text == Shared.Core.Utilities.Utils.FormatMoney(money)), "the balance " + money);
        }

        // CynoVan (64): a destination searched from the booking page, the priced confirmation; the schedule button opens the
        // date picker, its OK button sets the time, and booking sends the scheduled booking.
        [Fact]
        public void CynoVanThemeSchedulesABooking()
        {
            // Under theme 64 the home is the booking page itself, recognised by its view model.
            var wasSignedIn = Start(64, () => TestEnvironment.CurrentPage<BookingPageOfXtViewModel>() != null, out var calls);
            try
            {
                TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress?.FormattedAddress != null, "the source address");
                TestEnvironment.Until(() => TestEnvironment.Tree(Page()).OfType<ToAddressLayout>().Any(), "the destination field");
                // The news popup over the home would sit above the destination field, so it is
                // closed before the field's command runs.
                DismissNews();
                PickDestination(TestEnvironment.Tree(Page()).OfType<ToAddressLayout>().First().Command);

                var confirm = Priced();
                // The schedule button opens the date picker; the test checks that it is open
                // rather than waiting.
                TestEnvironment.Tap(Page(), confirm.Property.BookSchedule.Command);
                var picker = TestEnvironment.Tree(Page()).OfType<DateTimePicker>().First();
                Assert.True(picker.IsOpen);
                // OK accepts the picker's current time, which changes the book button's text away
                // from the plain "book taxi" label.
                picker.OkCommand.Execute(null);
                Assert.NotEqual(Strings.BookTaxiBtn, confirm.TextBookTaxiBtn);
                TestEnvironment.Tap(Page(), confirm.Property.BookingCarCommand);
                // The scheduled booking is reported by a success dialog, not by the waiting view
                // used for immediate trips.
                TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.OfType<AbstractPopup>().LastOrDefault()?.MessageText == Strings.BookedTaxiScheduleSuccess, "the success of the schedule");
                // The destination stored on the server's account must match the one chosen in the
                // app.
                Assert.Equal(SessionStore.ActiveBooked.DstAddress.Name, _fixture.Server.State.FindAccount("0907330064").Schedule.To.Name);
                LfPopupPage.DismissAll().Wait();
            }
            finally
            {
                // Clears the scheduled booking so the account starts clean in a later run.
                _fixture.Server.State.FindAccount("0907330064").Schedule = null;
                Leave(wasSignedIn);
            }
        }

        // TeldaVioV2 (512): the destination searched on the G7 search page (a recent address removed there first), the G7
        // confirmation, then the driver on the tracking view.
        [Fact]
        public void TeldaVioV2ThemeBooksASearchedDestinationToTheDriver()
        {
            // Under theme 512 the home is the G7 booking page.
            var wasSignedIn = Start(512, () => TestEnvironment.CurrentPage<BookingPageOfG7ViewModel>() != null, out var calls);
            try
            {
                // A recent address is stored before the search page opens, so RemoveRecent finds
                // it in the history list.
                AddressHistoryDao.InsertAddressHistory(new Shared.Business.Models.BaAddress { Name = "Sân bay Nội Bài", FormattedAddress = "Phú Minh, Sóc Sơn, Hà Nội", Lat = 21.2187f, Lng = 105.8042f });
                // RemoveRecent runs on the search page before the destination is typed.
                var confirm = G7Confirmation(calls, RemoveRecent);
                // Without the isOtherBook setting of the next test, the confirmation must not show
                // the "book for another" line.
                Assert.DoesNotContain(TestEnvironment.Tree(Page()).OfType<Label>(), l => l.Text == Strings.BookForOther && l.IsVisible);
                TestEnvironment.Tap(Page(), confirm.GarlaRen.BookingCarCommand);
                ToTheDriver();
            }
            finally
            {
                Leave(wasSignedIn);
            }
        }

        // TeldaVioV2 (512): booked for another from the G7 confirmation; the passenger, kept, is listed there after the trip:
        // its swipe view's pin pins it, its remove (confirmed) takes it off.
        [Fact]
        public void TeldaVioV2ThemeKeepsThePassengerBookedFor()
        {
            // The server's CONFIRM_TAXI setting turns on booking for another in the G7
            // confirmation.
            _fixture.Server.Command("set CONFIRM_TAXI {\"isOtherBook\":true}"); // typed on the server's console
            var wasSignedIn = Start(512, () => TestEnvironment.CurrentPage<BookingPageOfG7ViewModel>() != null, out var calls);
            try
            {
                G7Confirmation(calls);
                // The line shows the BookForOther text while no passenger is set.
                var other = OpenBookForOther(Strings.BookForOther);
                other.PhoneNumber.Text = "0912345678";
                other.PassengerName = "Lan";
                // Accept is tapped like a button, then the dialog it raises is accepted.
                TestEnvironment.Tap(PlatformHost.VisiblePage, other.AcceptCommand);
                TestEnvironment.Accept();
                // The passenger page must be gone and no dialog left before the confirmation is
                // read again.
                TestEnvironment.Until(() => PlatformHost.VisiblePage is not BookForOtherPageG7 && !PopupNavigation.Instance.PopupStack.Any(), "the confirmation for the passenger");
                var confirm = (ConfirmFragmentG7V3ViewModel)((BookingPageViewModel)Page().BindingContext).ActiveFragmentViewModel;
                TestEnvironment.Tap(Page(), confirm.GarlaRen.BookingCarCommand);
                TestEnvironment.Until(() => _fixture.Server.State.Trips.Values.Any(t => t.Phone == SessionStore.User.Phone && !t.IsOver), "the booking on the server");
                TestEnvironment.Until(() => Page().BindingContext is BookingPageViewModel { ActiveFragmentViewModel: WaitDriverFragmentViewModel }, "the waiting view");
                // The passenger is saved to the local history as soon as the booking is made.
                Assert.Contains(BookOtherHistoryDao.GetAllBookOtherHistory(), h => h.PhoneNumber == "0912345678");
                // The operator cancels: the confirmation again, under its dialog.
                _fixture.Server.Command("cancel");
                // Cancelling the trip raises a dialog that must be accepted before the
                // confirmation returns.
                TestEnvironment.Accept();
                TestEnvironment.Until(() => (Page().BindingContext as BookingPageViewModel)?.ActiveFragmentViewModel is ConfirmFragmentG7V3ViewModel && !PopupNavigation.Instance.PopupStack.Any(), "the confirmation again");

                // The line shows the passenger; the page lists them, kept.
                other = OpenBookForOther("Lan");
                // The history list loads asynchronously after the page opens.
                TestEnvironment.Until(() => other.DataSet?.Any(h => h.Model.PhoneNumber == "0912345678") == true, "the passenger kept");
                var list = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<SfListView>().Single(l => l.ItemsSource == other.DataSet);
                // Searching from the item view's parent also reaches views beside the item view,
                // where the pin and remove actions are looked for.
                TestEnvironment.Tap(list.GetItemView(other.DataSet.Single()).Parent, other.TapPinCommand);
                // Pinning must update both the row's model and the stored history.
                TestEnvironment.Until(() => other.DataSet.Single().Model.IsPin, "the passenger pinned");
                Assert.True(BookOtherHistoryDao.GetAllBookOtherHistory().Single().IsPin);
                TestEnvironment.Tap(list.GetItemView(other.DataSet.Single()).Parent, other.TapRemoveCommand);
                // Removal asks for confirmation; only after it is accepted does the list empty.
                TestEnvironment.Accept();
                TestEnvironment.Until(() => other.DataSet?.Any() != true, "the passenger removed");
                Assert.Empty(BookOtherHistoryDao.GetAllBookOtherHistory());
            }
            finally
            {
                // A trip left open by a failed step would affect the next test, so cancel is
                // repeated until every trip on the server is over.
                while (_fixture.Server.State.Trips.Values.Any(t => !t.IsOver))
                {
                    _fixture.Server.Command("cancel");
                }
                LfPopupPage.DismissAll().Wait();
                SessionStore.ActiveBooked.ResetOtherUser();
                BookOtherHistoryDao.DeleteAll();
                // The CONFIRM_TAXI set with no value undoes the isOtherBook setting.
                _fixture.Server.Command("set CONFIRM_TAXI");
                Leave(wasSignedIn);
            }
        }

        // From the G7 home (its news closed): the destination searched on the G7 search page, then the priced G7 confirmation.
        private static ConfirmFragmentG7V3ViewModel G7Confirmation(List<string> calls, System.Action<SearchAddressPageViewModel> first = null)
        {
            // The G7 home fragment appears inside the booking page before the news popup.
            TestEnvironment.Until(() => TestEnvironment.Tree(Page()).Any(e => e.BindingContext is BookingConfirmOfG7V2ViewModel), "the home fragment");
            DismissNews();
            var home = TestEnvironment.Tree(Page()).Select(e => e.BindingContext).OfType<BookingConfirmOfG7V2ViewModel>().First();
            // The G7 search page type is required, so a generic search page does not count.
            PickDestination(home.Property.DstAddressVm.Command, () => PlatformHost.VisiblePage is SearchAddressPageG7, first);
            // Picking the address switches the booking page's active fragment to the G7
            // confirmation.
            TestEnvironment.Until(() => (Page().BindingContext as BookingPageViewModel)?.ActiveFragmentViewModel is ConfirmFragmentG7V3ViewModel, "the confirmation");
            // The price request in the server log, with no waiting dialog left, means the price
            // has arrived; the log is the list filled by Start.
            TestEnvironment.Until(() => TestEnvironment.Logged(calls, "HTTP CheckPriceAndSaleOffCodeV6") && !PopupNavigation.Instance.PopupStack.Any(), "the price");
            return (ConfirmFragmentG7V3ViewModel)((BookingPageViewModel)Page().BindingContext).ActiveFragmentViewModel;
        }

        // The G7 confirmation's "book for another" line, showing this text, tapped.
        private static BookForOtherPageViewModel OpenBookForOther(string text)
        {
            // The text is either BookForOther or the passenger's name, depending on whether one
            // has been chosen.
            TestEnvironment.TapText(Page(), text);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is BookForOtherPageG7, "the passenger page");
            return (BookForOtherPageViewModel)PlatformHost.VisiblePage.BindingContext;
        }

        private static void DismissNews()
        {
            // Waits up to 2 s for a popup without failing, because the news may not appear at all.
            MainThreadQueue.RunUntil(() => PopupNavigation.Instance.PopupStack.Any(), System.TimeSpan.FromSeconds(2));
            // Closed directly, whether or not it appeared.
            NewsPopupV2.Dismiss();
            TestEnvironment.Until(() => !PopupNavigation.Instance.PopupStack.Any(), "the news closed");
        }

        /// <summary>
        /// The optional isSearchPage check narrows the page type, and first runs on the search page
        /// before typing.
        /// </summary>
        private static void PickDestination(System.Windows.Input.ICommand open, System.Func<bool> isSearchPage = null, System.Action<SearchAddressPageViewModel> first = null)
        {
            open.Execute(null);
            TestEnvironment.Until(() => TestEnvironment.ViewModel<SearchAddressPageViewModel>() != null && (isSearchPage?.Invoke() ?? true), "the search page");
            var search = TestEnvironment.ViewModel<SearchAddressPageViewModel>();
            first?.Invoke(search);
            // Both the text and the text-change command are set, as typing would do.
            search.AutoCompleteVm.SearchText.Text = "ga ha noi";
            search.AutoCompleteVm.TextChangeCommand.Execute("ga ha noi");
            TestEnvironment.Until(() => search.AutoCompleteVm.DataSet?.Count > 0, "the addresses found");
            // The row must show both the place name and its address.
            TestEnvironment.TapRow(search.AutoCompleteVm.DataSet, "Ga Hà Nội", "120 Lê Duẩn, Văn Miếu, Đống Đa, Hà Nội");
        }

        // The recent address's row, swiped: its "Remove" tapped takes it off the list and the store.
        private static void RemoveRecent(SearchAddressPageViewModel search)
        {
            TestEnvironment.Until(() => search.AddressHistoryPriority?.DataSet?.Any(a => a.Model.AddressName == "Sân bay Nội Bài") == true, "the recent address");
            var recent = search.AddressHistoryPriority.DataSet.Single(a => a.Model.AddressName == "Sân bay Nội Bài");
            var list = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<SfListView>().Single(l => l.ItemsSource == search.AddressHistoryPriority.DataSet);
            // The "Remove" label's parent is the tappable view of the row's swipe actions.
            var remove = (View)TestEnvironment.Tree(list.GetItemView(recent).Parent).OfType<Label>().Single(l => l.Text == Strings.Remove).Parent;
            remove.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(remove);
            // Checked straight after the tap without waiting, so the removal happens within the
            // tap itself.
            Assert.DoesNotContain(search.AddressHistoryPriority.DataSet, a => a.Model.AddressName == "Sân bay Nội Bài");
            Assert.DoesNotContain(AddressHistoryDao.GetAll(), a => a.AddressName == "Sân bay Nội Bài");
        }

        // The booking on the server and the waiting view; the driver assigned shows on the tracking view, then the trip is cancelled.
        private void ToTheDriver(System.Func<View, bool> isDriverView = null)
        {
            // The booking must reach the server before the app's waiting view is checked.
            TestEnvironment.Until(() => _fixture.Server.State.Trips.Values.Any(t => t.Phone == SessionStore.User.Phone && !t.IsOver), "the booking on the server");
            TestEnvironment.Until(() => Page().BindingContext is BookingPageViewModel { ActiveFragmentViewModel: WaitDriverFragmentViewModel }, "the waiting view");
            // The server does not advance the trip on its own; two steps bring it to an assigned
            // driver.
            _fixture.Server.Command("next");
            _fixture.Server.Command("next");
            TestEnvironment.Until(() => (isDriverView ?? (view => view is DriverInfoFragment))(((BookingPageViewModel)Page().BindingContext).StepContent), "the driver on the tracking view");
            ((BookingPageViewModel)Page().BindingContext).ViewCarTcpProcess.DisconnectAll();
            // Cancelling leaves no open trip for the next test.
            _fixture.Server.Command("cancel");
        }

        // Each theme books with its own phone: the server lets a phone use the welcome promotion once.
        private bool Start(int theme, System.Func<bool> isHome, out List<string> calls)
        {
            // The same list is locked by the server's logging and by TestEnvironment.Logged,
            // because the server writes from its own threads.
            var log = calls = new List<string>();
            _fixture.Server.Log = line => { lock (log) log.Add(line); };
            // Saved before switching, so Leave restores whatever theme the server had.
            _theme = _fixture.Server.AppTheme;
            _fixture.Server.AppTheme = theme;
            // A fixed location in central Hanoi, which the destination and highlight tests rely
            // on.
            Geolocation.SetLocation(21.0245, 105.8570);
            try
            {
                // The phone is "090733" plus the theme in four digits: theme 18 gives 0907330018,
                // theme 512 gives 0907330512.
                return TestEnvironment.StartSignedIn(_fixture.Server, "090733" + theme.ToString("D4"), isHome);
            }
            catch
            {
                // Start runs before the test's try block, so Leave would not restore the theme if
                // sign-in failed here.
                _fixture.Server.AppTheme = _theme;
                throw;
            }
        }

        /// <summary>
        /// Walks navigation and tab containers down to the page actually shown and returns the page
        /// itself, not its view model.
        /// </summary>
        private static Page Page()
        {
            var page = Application.Current.MainPage;
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
            {
                page = container.CurrentPage;
            }
            return page;
        }

        // The confirm fragment shows the price that the server's answer put in its view model.
        private static ConfirmFragmentViewModel Priced()
        {
            // The wait ends only when the active fragment is a confirmation and its vehicle type
            // has a price text.
            TestEnvironment.Until(() => (Page().BindingContext as BookingPageViewModel)?.ActiveFragmentViewModel is ConfirmFragmentViewModel confirm
                                        && !string.IsNullOrEmpty(confirm.ConfirmBookingProperty.ActiveVehicleTypeModel?.PriceEstimate?.Text), "the priced confirmation");
            var confirm = (ConfirmFragmentViewModel)((BookingPageViewModel)Page().BindingContext).ActiveFragmentViewModel;
            // The price must also be on a label in the page, not only in the view model.
            Assert.Contains(TestEnvironment.Tree(Page()).OfType<Label>(), l => l.Text == confirm.ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate.Text);
            return confirm;
        }

        /// <summary>
        /// Undoes what Start and the test left behind.
        /// </summary>
        private void Leave(bool wasSignedIn)
        {
            _fixture.Server.AppTheme = _theme;
            // Clears the booking in progress so the next test starts without one.
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            BookedHistoryDao.DeleteAll();
            if (!wasSignedIn)
            {
                // Stored users are removed only when this test did the signing in; a session that
                // was already there is left in place.
                UserDao.DeleteAll();
            }
        }
    }
}
