/*
 * These tests drive the whole app against the test server. They cover phone sign-up with a
 * referral code, searching and picking addresses from history, autocomplete, the map and saved
 * favourites, a promotion and the highlight places of the home tab, and booking for another
 * passenger. Each test records the server's log lines through the constructor and checks them with
 * Called. Most tests begin with OpenConfirmation or TestEnvironment.StartSignedIn, which return
 * whether a user was already signed in. The finally block passes that flag to Leave, which resets
 * the shared booking store, address history, server favourites and popups so the next test starts
 * from the same point.
 */
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Confirm.BookOtherUser;
using Shared.Business.Components.Promotion;
using Shared.Business.Components.Register;
using Shared.Business.Components.Search;
using Shared.Business.Components.Search.OnMap;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Shared.Business.Storage;
using Shared.Business.Storage.Preference;
using Shared.Business.Storage.Dao;
using Shared.Connect.Http;
using Syncfusion.ListView.XForms;
using Shared.Core.Dialog;
using Shared.Core.Widget;
using TapGestureRecognizer = Xamarin.Forms.TapGestureRecognizer;
using View = Xamarin.Forms.View;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // Sign up, addresses (search, map, favourites), the home tab's promotions and highlights, booking for another, through the app.
    [Collection(ServerCollection.Name)]
    public class AddressJobTests
    {
        /// <summary>
        /// Shared through the xUnit collection, so every class in ServerCollection talks to the
        /// same server, and those tests run one at a time rather than in parallel.
        /// </summary>
        private readonly ServerFixture _fixture;
        /// <summary>
        /// Filled by the server's log callback for this test only, because xUnit builds a new
        /// instance, and so a new list, for each test.
        /// </summary>
        private readonly List<string> _calls = new List<string>();

        public AddressJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
            // Replaces the server's log sink on every construction. The lock serialises adds that
            // may come from the server's threads.
            fixture.Server.Log = line => { lock (_calls) _calls.Add(line); };
        }

        /// <summary>
        /// The trailing space stops a method name from matching a longer name that starts with it,
        /// so "GetAddress" is not satisfied by "GetAddressV2".
        /// </summary>
        private bool Called(string method) => TestEnvironment.Logged(_calls, "HTTP " + method + " ");

        // An unknown phone at sign-in leads to the sign-up page; the account is made on the server and the user reaches the dashboard.
        [Fact]
        public void SignUpWithAnUnknownPhone()
        {
            // Signs up against a real server with no local user, then puts back whatever user was
            // stored before the test.
            var server = _fixture.Server;
            const string phone = "0912000111";
            // Kept so the stored user can be reinserted at the end, after the app's own sign-up
            // has replaced it.
            var before = UserDao.GetLastOrDefault();
            // With no stored user the app starts signed out and lands on the sign-in page.
            UserDao.DeleteAll();
            // The start address has the form host:httpPort:tcpPort, taken from the running server.
            new AppHost().Start($"127.0.0.1:{server.HttpPort}:{server.TcpPort}");
            TestEnvironment.Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage, "the sign-in page");
            var signIn = TestEnvironment.ViewModel<SignInPageViewModel>();
            signIn.PhoneNumber.Text = phone;
            signIn.DoSignInCommand.Execute(null);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is SignUpJalbeTorPage, "the sign-up page");

            var signUp = TestEnvironment.ViewModel<SignUpJalbeTorViewModel>();
            // The phone typed on the sign-in page must carry over into the sign-up form.
            Assert.Equal(phone, signUp.Property.PhoneNumber.Text);
            // The referral field (the sync's MODULE_REFERENCE_CODE) shows; a friend's code typed in it goes with the sign-up.
            var friend = server.State.GetOrAddAccount("0912000222");
            // Single fails the test if no entry, or more than one, has the referral placeholder.
            var referral = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<Shared.Core.Widget.JEntry>().Single(e => e.Placeholder == Shared.Core.Resources.Strings.UserRefcodeDefault);
            // Walks from the entry up through every ancestor, because a hidden parent hides the
            // field even when its own IsVisible is true.
            for (Xamarin.Forms.Element e = referral; e != null; e = e.Parent)
            {
                // The property pattern matches only a VisualElement whose IsVisible is false, so
                // non-visual parents pass.
                Assert.True(e is not Xamarin.Forms.VisualElement { IsVisible: false }, e + " hides the referral field");
            }
            // Uses the referral id of a second server account, created above, as the friend's
            // code.
            referral.Text = friend.RefId;
            signUp.DoRegisterV2Command.Execute(null);
            TestEnvironment.Until(() => TestEnvironment.ViewModel<ValidateSmsV2ViewModel>() != null, "the code page");
            // Back to the form: a name typed now is a change, registered again.
            PlatformHost.SendBackButtonPressed();
            TestEnvironment.Until(() => PlatformHost.VisiblePage is SignUpJalbeTorPage, "the sign-up page again");
            signUp.Property.Name.Text = "Hoa";
            MainThreadQueue.RunUntil(() => false, System.TimeSpan.FromMilliseconds(500)); // the button takes a tap each half second
            signUp.DoRegisterV2Command.Execute(null);
            TestEnvironment.Until(() => TestEnvironment.ViewModel<ValidateSmsV2ViewModel>() != null, "the code page");
            // Proves that the second registration, made after going back, reached the server with
            // the new name.
            Assert.Equal("Hoa", server.State.FindAccount(phone)?.Name);
            // The referral typed on the first pass is still sent with the second registration.
            Assert.Equal(friend.RefId, server.State.FindAccount(phone).ReferCode);

            var validate = TestEnvironment.ViewModel<ValidateSmsV2ViewModel>();
            // Reads the one-time code the server issued for this phone and types it one character
            // per entry box.
            var code = server.LastCode(phone);
            for (var i = 0; i < code.Length; i++)
            {
                validate.Entries[i].Text = code[i].ToString();
            }
            validate.VerifyByPhoneCommand.Execute(null);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "the dashboard");
            // The server marks the account validated only after the code is verified.
            Assert.True(server.State.FindAccount(phone).IsValidated);
            // Removes the newly signed-up user and restores the earlier one, if any.
            UserDao.DeleteAll();
            if (before != null)
            {
                UserDao.Insert(before);
            }
        }

        // Destination field of the booking confirmation (a route of the home tab) → search → a recent address swiped off
        // through its trash → pick a result.
        [Fact]
        public void SearchADestinationAndPickIt()
        {
            // Returns whether a user was signed in before, and that flag must reach Leave in the
            // finally block.
            var wasSignedIn = OpenConfirmation(out var confirm);
            try
            {
                // Seeded before the search page opens, so the page loads it into its
                // recent-address list.
                AddressHistoryDao.InsertAddressHistory(new Shared.Business.Models.BaAddress { Name = "Sân bay Nội Bài", FormattedAddress = "Phú Minh, Sóc Sơn, Hà Nội", Lat = 21.2187f, Lng = 105.8042f });
                var search = OpenSearch(confirm.Property.DstAddressVm);
                TestEnvironment.Until(() => search.AddressHistoryPriority.DataSet.Any(a => a.Model.AddressName == "Sân bay Nội Bài"), "the recent address");
                // Finds the list view by reference equality with the history data set, not by its
                // position in the tree.
                var list = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<SfListView>().Single(l => l.ItemsSource == search.AddressHistoryPriority.DataSet);
                TestEnvironment.Tap(list, search.TapRemoveCommand);
                // The entry must disappear both from the page's list and from the stored history
                // table.
                Assert.DoesNotContain(search.AddressHistoryPriority.DataSet, a => a.Model.AddressName == "Sân bay Nội Bài");
                Assert.DoesNotContain(AddressHistoryDao.GetAll(), a => a.AddressName == "Sân bay Nội Bài");
                // Type waits until at least one autocomplete result arrives before returning.
                Type(search, "ga ha noi");
                Assert.Equal("Ga Hà Nội", search.AutoCompleteVm.DataSet[0].Name);
                // Simulates tapping the first autocomplete row as a record item.
                search.ItemTapCommand.Execute(new ItemTappedEventArgs(search.AutoCompleteVm.DataSet[0], ItemType.Record));
                // Choosing a result triggers a price check for the new route. The add2geo call
                // must also have been made by then.
                TestEnvironment.Until(() => Called("CheckPriceAndSaleOffCodeV6"), "the price of the route");
                Assert.True(Called("v1/internal/add2geo"));
                // The booking store keeps the result's name, while the destination field shows a
                // full formatted address, as the next assertion checks.
                Assert.Equal("Ga Hà Nội", SessionStore.ActiveBooked.DstAddress.Name);
                Assert.Equal("120 Lê Duẩn, Văn Miếu, Đống Đa, Hà Nội", confirm.Property.DstAddressVm.Text);
            }
            finally
            {
                Leave(wasSignedIn);
            }
        }

        // The search page's pin: the map modal lists the places where the camera rests; the one chosen becomes the destination.
        [Fact]
        public void PickADestinationOnTheMap()
        {
            var wasSignedIn = OpenConfirmation(out var confirm);
            try
            {
                var search = OpenSearch(confirm.Property.DstAddressVm);
                // Opens the map modal from the search page's pin command.
                search.SelectGymAddressCommand.Execute(null);
                // The null-conditional makes this false until the modal's view model exists and
                // has loaded places near the user.
                TestEnvironment.Until(() => TestEnvironment.ViewModel<SearchAddressOnMapModalV2ViewModel>()?.IsReadyAddress == true, "the places near the user");
                var onMap = TestEnvironment.ViewModel<SearchAddressOnMapModalV2ViewModel>();
                var map = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<Xamarin.Forms.GoogleMaps.Map>().First();
                // Simulates the camera coming to rest at this position with zoom 16, which makes
                // the modal look up places under the pin.
                map.SendCameraIdled(new CameraPosition(new Position(21.0550, 105.8210), 16));
                // Waits on both readiness and the selected row's name, because the list is
                // reloaded after the camera idles.
                TestEnvironment.Until(() => onMap.IsReadyAddress && onMap.SfListView.DataSet.FirstOrDefault(a => a.IsSelected)?.Name == "Hồ Tây", "the places under the pin");
                onMap.ConfirmAddressCommand.Execute(null);
                TestEnvironment.Until(() => Called("CheckPriceAndSaleOffCodeV6"), "the price of the route");
                Assert.Equal("Hồ Tây", SessionStore.ActiveBooked.DstAddress.Name);
                // After confirming, the modal closes and the booking page is the visible page
                // again.
                Assert.IsType<BookingPageOfNewUi>(PlatformHost.VisiblePage);
            }
            finally
            {
                Leave(wasSignedIn);
            }
        }

        // Save a home address (FavoriteAddressCrud), find it listed from the server (GetAllFavAddressV2) and book from it.
        [Fact]
        public void SaveAHomeAddressAndUseIt()
        {
            var wasSignedIn = OpenConfirmation(out var confirm);
            // Looked up after sign-in so the test can read favourites straight from the server's
            // account state.
            var account = _fixture.Server.State.FindAccount(SessionStore.User.Phone);
            try
            {
                var search = OpenSearch(confirm.Property.DstAddressVm);
                // Adding from the home slot makes the next picked result be saved as the home
                // favourite, which the wait below confirms on the server.
                search.HomeAddressHistory.AddCommand.Execute(null);
                Type(search, "ho tay");
                search.ItemTapCommand.Execute(new ItemTappedEventArgs(search.AutoCompleteVm.DataSet[0], ItemType.Record));
                TestEnvironment.Until(() => Home(account) != null, "the home address on the server");
                Assert.Equal("Đường Thanh Niên, Quảng An, Tây Hồ, Hà Nội", Home(account).Address);
                // Waits for both the price call and the return to the booking page before the next
                // search is opened.
                TestEnvironment.Until(() => Called("CheckPriceAndSaleOffCodeV6") && PlatformHost.VisiblePage is BookingPageOfNewUi, "the booking confirmation");

                search = OpenSearch(confirm.Property.DstAddressVm);
                // Same flow through the work slot, stored on the server as type Office.
                search.WorkAddressHistory.AddCommand.Execute(null);
                Type(search, "ga ha noi");
                search.ItemTapCommand.Execute(new ItemTappedEventArgs(search.AutoCompleteVm.DataSet[0], ItemType.Record));
                TestEnvironment.Until(() => Favourite(account, AddressTypeV2.Office) != null, "the work address on the server");
                TestEnvironment.Until(() => PlatformHost.VisiblePage is BookingPageOfNewUi, "the booking confirmation");

                // This time the source field is opened, so a chosen favourite becomes the pick-up.
                search = OpenSearch(confirm.Property.SrcAddressVm);
                // The page keeps the server id as a string, so the comparison uses the id's
                // ToString.
                TestEnvironment.Until(() => search.HomeAddressHistory.Model?.ServerId == Home(account).Id.ToString(), "the home address listed from the server");
                TestEnvironment.Until(() => search.WorkAddressHistory.AddressDisplay == Favourite(account, AddressTypeV2.Office).Address, "the work address listed from the server");
                // With a home address already saved, the same command picks it as the address
                // instead of starting a new save.
                search.HomeAddressHistory.AddCommand.Execute(null);
                // The pick-up's latitude must equal the saved home's latitude.
                TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress.Lat == 21.0553f, "the home address as the pick-up");
                Assert.Equal("Đường Thanh Niên, Quảng An, Tây Hồ, Hà Nội", confirm.Property.SrcAddressVm.Text);
            }
            finally
            {
                Leave(wasSignedIn);
            }
        }

        /// <summary>
        /// Returns the account's favourite of type Home, or null when none is saved yet.
        /// </summary>
        private static TaxiServer.FavouriteAddress Home(TaxiServer.Account account) => Favourite(account, AddressTypeV2.Home);

        /// <summary>
        /// Returns the first favourite of the given type, or null. The Until polls above rely on
        /// that null while the save is still in flight.
        /// </summary>
        private static TaxiServer.FavouriteAddress Favourite(TaxiServer.Account account, AddressTypeV2 type)
        {
            // Locks the list because the server may change it while the test reads it.
            lock (account.Favourites)
            {
                // Favourite types are stored as ints, so the enum is cast for the comparison.
                return account.Favourites.FirstOrDefault(f => f.Type == (int)type);
            }
        }

        // A highlighted promotion of the home tab: its detail, the server's check of the code, then the booking priced with it.
        [Fact]
        public void ApplyAPromotionFromTheHomeTab()
        {
            // Sets the device position before the app starts, so the home tab and pick-up use it.
            Geolocation.SetLocation(21.0245, 105.8570);
            var wasSignedIn = TestEnvironment.StartSignedIn(_fixture.Server, "0907111222");
            try
            {
                var dashboard = Dashboard();
                // The null-conditional keeps this false while the data set is still null.
                TestEnvironment.Until(() => dashboard.PromotionHighLightList.DataSet?.Count > 0, "the highlighted promotions");
                dashboard.PromotionHighLightList.TapCommand.Execute(dashboard.PromotionHighLightList.DataSet[0]);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<PromotionDetailViewModel>() != null, "the promotion's detail");
                // Must be set before applying, so the booking page that opens shows the news popup
                // dismissed below.
                SharedCache.LastSyncTime = 0; // as on a first run: the booking page shows the popup news
                TestEnvironment.ViewModel<PromotionDetailViewModel>().ApplyPromotionCommand.Execute(null);
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
                // The code is checked on the server before the booking page opens with it stored
                // in the booking store.
                Assert.True(Called("CheckSaleCodeInDashboard"));
                Assert.Equal("CHAOBAN", SessionStore.ActiveBooked.PromotionStore.Code);

                // Priced to the station with the code: the passenger's price 20% less, the driver's full price struck through beside it.
                var confirm = (BookingConfirmFragmentWeldeMexViewModel)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel;
                // The news popup covers the booking page, so it is dismissed before the
                // destination field is opened.
                TestEnvironment.Until(() => (PlatformHost.VisiblePage as PopupPage)?.Content is NewsPopupV2, "the news of the booking page");
                NewsPopupV2.Dismiss();
                var search = OpenSearch(confirm.Property.DstAddressVm);
                Type(search, "ga ha noi");
                search.ItemTapCommand.Execute(new ItemTappedEventArgs(search.AutoCompleteVm.DataSet[0], ItemType.Record));
                // ShowOriginPrice turning true marks the moment the discounted price and the
                // struck-through price are both on screen.
                TestEnvironment.Until(() => confirm.ConfirmBookingProperty.ActiveVehicleTypeModel?.ShowOriginPrice == true, "the price with the code");
                // Only each label's own IsVisible is checked, not that of its parents.
                var shown = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<Xamarin.Forms.Label>().Where(l => l.IsVisible).Select(l => l.Text).ToList();
                // With the code taking 20% off, the range 21,000 - 23,000 becomes 16,800 - 18,400,
                // since 21000 × 0.8 = 16800 and 23000 × 0.8 = 18400.
                Assert.Contains(Shared.Core.Utilities.Utils.FormatMoneyByThousand(16800) + " - " + Shared.Core.Utilities.Utils.FormatMoneyByThousand(18400), shown);
                // The full range shown beside it uses FormatMoney, while the discounted range uses
                // FormatMoneyByThousand.
                Assert.Contains(Shared.Core.Utilities.Utils.FormatMoney(21000) + " - " + Shared.Core.Utilities.Utils.FormatMoney(23000), shown);
            }
            finally
            {
                Leave(wasSignedIn);
            }
        }

        // The home tab's rows of highlight places (GetHighlightLocation): "see more" lists a group; a place is booked to from the user's address (GetAddress).
        [Fact]
        public void BookToAPlaceOfAHighlightGroup()
        {
            Geolocation.SetLocation(21.0245, 105.8570);
            var wasSignedIn = TestEnvironment.StartSignedIn(_fixture.Server, "0907111222");
            try
            {
                var dashboard = Dashboard();
                // Each entry of ContentViewList is one row view, and its binding context is the
                // row's view model.
                TestEnvironment.Until(() => dashboard.ContentViewList.Count > 0, "the rows of highlight places");
                var row = (HorizontalScrollListViewViewModel)dashboard.ContentViewList[0].BindingContext;
                Assert.Equal("Địa điểm nổi bật", row.GroupName);
                // "See more" opens the list page of all places in this group.
                row.SeeMoreIcon.Command.Execute(null);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<HighLightLocationListPageViewModel>()?.DataSet?.Count > 0, "the places of the group");
                var list = TestEnvironment.ViewModel<HighLightLocationListPageViewModel>();
                // First throws if the group has no place with that name.
                list.ToBookingCommand.Execute(list.DataSet.First(h => h.Name == "Ga Hà Nội"));
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
                Assert.Equal("Ga Hà Nội", SessionStore.ActiveBooked.DstAddress.Name);
                // GetAddress resolves the user's position into the pick-up address.
                Assert.True(Called("GetAddress"));
            }
            finally
            {
                Leave(wasSignedIn);
            }
        }

        // The route "TUYENDATHO" books for another person (GetUserBookForOtherConfig, CustGetCardBalance): their phone, confirmed, then the booking.
        [Fact]
        public void BookForAnotherPerson()
        {
            Geolocation.SetLocation(21.0245, 105.8570);
            var wasSignedIn = TestEnvironment.StartSignedIn(_fixture.Server, "0907111222");
            try
            {
                // TapRoute also checks that the route button shows an image.
                TapRoute("Đặt hộ");
                // Also waits for the wait dialog to leave the popup stack, so it does not sit over
                // the form while the phone and name are filled in.
                TestEnvironment.Until(() => TestEnvironment.ViewModel<BookForOtherPageViewModel>() != null && Called("CustGetCardBalance") && !PopupNavigation.Instance.PopupStack.OfType<WaitDialog>().Any(), "the passenger page");
                var other = TestEnvironment.ViewModel<BookForOtherPageViewModel>();
                other.PhoneNumber.Text = "0912345678";
                other.PassengerName = "Lan";
                other.AcceptCommand.Execute(null);
                // After accept, the app asks to confirm the passenger in a pair dialog on top of
                // the popup stack.
                TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is PairDialog, "the confirmation of the passenger");
                TestEnvironment.Accept();
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
                Assert.True(Called("GetUserBookForOtherConfig"));
                Assert.Equal("0912345678", SessionStore.ActiveBooked.OtherUser.Phone);
                // The booking that follows runs under the route code TAXI.
                Assert.Equal("TAXI", SessionStore.ActiveBooked.Route.RouteCode);
            }
            finally
            {
                // Clears the other-passenger choice from the shared booking store, in addition to
                // Leave's reset.
                SessionStore.ActiveBooked.ResetOtherUser();
                Leave(wasSignedIn);
            }
        }

        /// <summary>
        /// Only works while the dashboard is the visible page. First throws if no element in its
        /// tree is bound to the dashboard's view model.
        /// </summary>
        private static DashboardTabViewJalbeTorViewModel Dashboard() =>
            TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();

        // The home tab's route button that shows the name (and an icon), tapped.
        private static void TapRoute(string name)
        {
            // Taps the row of the routes list whose text is the given name.
            var button = TestEnvironment.TapRow(Dashboard().RoutesList.DataSet, name);
            // Single requires exactly one image in the tapped button, and its source must be set.
            Assert.NotNull(TestEnvironment.Tree(button).OfType<Xamarin.Forms.Image>().Single().Source);
        }

        /// <summary>
        /// Signs in at a fixed position, opens the Taxi route's booking confirmation, dismisses the
        /// first-run news and waits for the pick-up address. It returns the sign-in flag for Leave.
        /// </summary>
        private bool OpenConfirmation(out BookingConfirmFragmentWeldeMexViewModel confirm)
        {
            Geolocation.SetLocation(21.0245, 105.8570);
            var wasSignedIn = TestEnvironment.StartSignedIn(_fixture.Server, "0907111222");
            // Zeroing the last sync time is what makes the news popup appear, so the wait for it
            // below cannot time out.
            SharedCache.LastSyncTime = 0; // as on a first run: the booking page shows the popup news
            TapRoute("Taxi");
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
            confirm = (BookingConfirmFragmentWeldeMexViewModel)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel;
            TestEnvironment.Until(() => (PlatformHost.VisiblePage as PopupPage)?.Content is NewsPopupV2, "the news of the booking page");
            NewsPopupV2.Dismiss();
            // A pick-up with a formatted address means the app has resolved the device's position.
            TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress?.FormattedAddress != null, "the source address");
            return wasSignedIn;
        }

        /// <summary>
        /// Executing the field's command opens the search page. The returned view model is the one
        /// that page is bound to.
        /// </summary>
        private static SearchAddressPageViewModel OpenSearch(AddressLayoutViewModel field)
        {
            field.Command.Execute(null);
            TestEnvironment.Until(() => TestEnvironment.ViewModel<SearchAddressPageViewModel>() != null, "the search page");
            return TestEnvironment.ViewModel<SearchAddressPageViewModel>();
        }

        /// <summary>
        /// Sets the text and also runs the text-change command, as typing would. It returns only
        /// once results exist, so a query with no results times out.
        /// </summary>
        private static void Type(SearchAddressPageViewModel search, string text)
        {
            // Sets the text first, so the page's search text matches what the command is run with.
            search.AutoCompleteVm.SearchText.Text = text;
            search.AutoCompleteVm.TextChangeCommand.Execute(text);
            TestEnvironment.Until(() => search.AutoCompleteVm.DataSet?.Count > 0, "the addresses found");
        }

        private void Leave(bool wasSignedIn)
        {
            // Undoes this test's booking in the shared store first, so the next test starts
            // without a chosen route or addresses.
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            AddressHistoryDao.DeleteAll();
            // The null-conditional skips clearing when the server has no account for the stored
            // phone.
            _fixture.Server.State.FindAccount(SessionStore.User.Phone)?.Favourites.Clear();
            // Waits for every popup to close, so nothing covers the next test's first page.
            LfPopupPage.DismissAll().Wait();
            if (!wasSignedIn)
            {
                // A user the test signed in is removed again. One that was already there is kept.
                UserDao.DeleteAll();
            }
        }
    }
}
