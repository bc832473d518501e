/*
 * Drives the app through pushes and one booking to check the referral confirmation, a finished
 * trip's detail page and the top-up asked for when the wallet balance is too low. The pushes go
 * straight to NotificationManager, and each test waits for the page they open, then compares it
 * with the server state the test set up. Each test signs in with this class's phone through
 * TestEnvironment.StartSignedIn. In its finally it removes the friend account or the trip it made,
 * or clears the setting, and then calls Leave, which closes popups, resets the booking and signs
 * out only if the test signed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using FENRINEX.Host;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Account;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Fcm;
using Shared.Business.Components.MemberCard;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.Storage.Preference;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Dialog;
using Shared.Core.FcmApns;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // Referral confirm and the done-trip push, as a tapped push opens them; a wallet top-up when the balance is too low to book.
    [Collection(ServerCollection.Name)]
    public class WalletJobTests
    {
        /// <summary>
        /// The user's phone; FriendPhone is a second account that carries the user's referral code.
        /// </summary>
        private const string Phone = "0905553579";
        private const string FriendPhone = "0905553580";
        private readonly ServerFixture _fixture;

        public WalletJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        // A friend signed up with the user's code; the push asks the user to confirm it, and the server records the answer.
        [Fact]
        public void ReferralPushListsTheFriendAndConfirms()
        {
            var server = _fixture.Server;
            // GetOrAddAccount creates the friend on the server when needed, and giving it the
            // user's RefId as ReferCode is what makes the confirm page list it.
            var friend = server.State.GetOrAddAccount(FriendPhone);
            friend.Name = "Lan";
            friend.ReferCode = server.State.GetOrAddAccount(Phone).RefId;
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            try
            {
                // The push has an empty payload, because the page reads the friends to confirm
                // from the server.
                NotificationManager.Current.Receive(TestEnvironment.Push(NotificationType.RefCodeConfirm, new { }), false);
                TestEnvironment.Until(() => PlatformHost.VisiblePage is ConfirmRefPage, "the referral page");
                var confirm = TestEnvironment.ViewModel<ConfirmRefPageViewModel>();
                // Exactly one friend is expected, so another account with this code left on the
                // server would make the test fail.
                TestEnvironment.Until(() => confirm.DataSet?.Count == 1, "the friend to confirm");
                Assert.Equal(("Lan", FriendPhone, friend.ReferCode), (confirm.DataSet[0].Name, confirm.DataSet[0].PhoneNumber, confirm.DataSet[0].ReferenceCode));

                TestEnvironment.Tap(PlatformHost.VisiblePage, confirm.AcceptCommand);
                // Accepting sets the friend's ReferCodeStatus on the server to Invited.
                TestEnvironment.Until(() => friend.ReferCodeStatus == "Invited", "the answer on the server");
                // The pattern null or 0 accepts a list that was cleared as well as one that was
                // emptied.
                TestEnvironment.Until(() => confirm.DataSet?.Count is null or 0, "the list emptied");

                // A RefCodeConfirmed push opens the account edit page instead.
                NotificationManager.Current.Receive(TestEnvironment.Push(NotificationType.RefCodeConfirmed, new { }), false);
                TestEnvironment.Until(() => PlatformHost.VisiblePage is AccountEditPage, "the account edit page");
            }
            finally
            {
                // Removes only the friend; the user's own account stays on the server.
                server.State.Accounts.TryRemove(FriendPhone, out _);
                Leave(wasSignedIn);
            }
        }

        // The push of a finished trip opens its detail, read from the server's history (OnlineHistoryV2).
        [Fact]
        public void DoneTripPushShowsTheTrip()
        {
            var server = _fixture.Server;
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            // The place serves only as a destination with known coordinates, name and address for
            // the detail check.
            var place = server.Places[6];
            // The trip is created directly in server state, not through the app, so only the push
            // leads the app to it.
            var trip = server.State.NewTrip(server, Phone, new InitBookMessage1209
            {
                CompanyKey = 1, CarType = 1,
                FromAddress = new InitBookAddress { Lat = 21.0245f, Lng = 105.8570f, FormattedAddress = "1 Tràng Tiền, Hoàn Kiếm, Hà Nội", Name = "Nhà hát Lớn" },
                ToAddress = new InitBookAddress { Lat = (float)place.Lat, Lng = (float)place.Lng, FormattedAddress = place.Address, Name = place.Name },
            });
            try
            {
                // Done ends the trip, so the server's history holds it when the detail page reads
                // it.
                trip.Done();
                NotificationManager.Current.Receive(TestEnvironment.Push(NotificationType.DoneTrip, new { bookId = trip.BookId }), false);
                TestEnvironment.Until(() => PlatformHost.VisiblePage is NotificationDetailPage, "the trip's detail");
                var detail = TestEnvironment.ViewModel<NotificationDetailViewModel>();
                TestEnvironment.Until(() => detail.History != null, "the trip");
                Assert.True(detail.IsSuccess);
                // The from address is compared with the trip's own, the to address with the
                // place's, and the driver name with the trip's driver.
                Assert.Equal((trip.From.FormattedAddress, place.Address, trip.Driver.Name), (detail.FromAddressStr, detail.ToAddressStr, detail.NameDriver));
                // The plate is searched for in the text of the whole page, since the view model is
                // not checked for it.
                Assert.Contains(trip.Driver.Plate, AppHost.Describe(PlatformHost.VisiblePage));
            }
            finally
            {
                server.State.Trips.TryRemove(trip.BookId, out _);
                Leave(wasSignedIn);
            }
        }

        // A push for a trip the server's recent history lacks: the detail closes and offers the whole history.
        [Fact]
        public void DoneTripPushForAnUnknownTrip()
        {
            var server = _fixture.Server;
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            // A finished trip of this phone puts something in the history, while the push below
            // uses a fixed book id instead of this trip's.
            var other = server.State.NewTrip(server, Phone, new InitBookMessage1209 { CompanyKey = 1, CarType = 1, Lat = 21.0245f, Lng = 105.8570f });
            try
            {
                other.Done();
                NotificationManager.Current.Receive(TestEnvironment.Push(NotificationType.DoneTrip, new { bookId = "FN1" }), false);
                // The property pattern reads MessageText from whatever AbstractPopup is on top and
                // matches only the old-booking text.
                TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is AbstractPopup { MessageText: var text } && text == Strings.NotificationDetailOldBooking, "the old booking dialog");
                // The detail page has closed, so the dashboard is visible again.
                Assert.IsType<HomeDashboardSfTabPageJalbeTor>(PlatformHost.VisiblePage);
            }
            finally
            {
                server.State.Trips.TryRemove(other.BookId, out _);
                Leave(wasSignedIn);
            }
        }

        // With the operator's wallet setting on, a booking the balance does not cover asks for a top-up; the charge waits unpaid.
        [Fact]
        public void TooLowBalanceLeadsToATopUp()
        {
            var server = _fixture.Server;
            // The console answers with the setting it stored, so StartsWith confirms the change
            // took effect before the app signs in.
            Assert.StartsWith("setting CONFIRM_TAXI = {\"isWallet\":true}", server.Command("set CONFIRM_TAXI { \"isWallet\": true }")); // typed on the server's console
            Geolocation.SetLocation(21.0245, 105.8570);
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            // Saved so the finally can put it back, because the shared cache outlives the test.
            var newsSeen = SharedCache.LastSyncTime;
            SharedCache.LastSyncTime = DateTimeOffset.Now.ToUnixTimeSeconds(); // the news seen already: no popup news over the booking page
            try
            {
                var dashboard = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();
                TestEnvironment.Until(() => dashboard.HighLightPlaces.DataSet.Count > 0, "the highlights");
                dashboard.HighLightPlaces.TapCommand.Execute(dashboard.HighLightPlaces.DataSet.First(h => h.Name == "Hồ Hoàn Kiếm"));
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
                TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress?.FormattedAddress != null, "the source address");
                TestEnvironment.UntilPriced();
                var confirm = (BookingConfirmFragmentWeldeMexViewModel)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel;
                confirm.Property.BookingButton.Command.Execute(null);

                // After the booking press the low-balance popup appears, not the waiting view.
                TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is WalletNotEnoughPopup, "the low balance popup");
                // No trip was created for the phone, so the app stopped before it booked.
                Assert.DoesNotContain(server.State.Trips.Values, t => t.Phone == Phone && !t.IsOver);
                var popup = PopupNavigation.Instance.PopupStack.Last();
                TestEnvironment.Tap(popup, ((WalletNotEnoughViewModel)popup.BindingContext).AcceptCommand);
                TestEnvironment.Until(() => PlatformHost.VisiblePage is WalletRechargePage, "the top-up page");

                var recharge = TestEnvironment.ViewModel<WalletRechargePageViewModel>();
                // Taps the first amount in the top-up list.
                TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<SfListView>().First().SendItemTapped(recharge.DataSet[0]);
                TestEnvironment.Until(() => PlatformHost.VisiblePage is WalletRechargeQrPayPage, "the QR to pay");
                var pay = TestEnvironment.ViewModel<WalletRechargeQrPayPageViewModel>();
                // The server records the charge under the page's bill number, with this phone and
                // the tapped amount.
                Assert.Equal((Phone, recharge.DataSet[0].Money), server.Charges[pay.BillNumber]);
                Assert.Equal($"{server.HttpUrl}/qr/{pay.BillNumber}.png", pay.QrCodeLink);
                // IsVisibleLoading turns false once the QR image has loaded, and the page must
                // then show no error view.
                TestEnvironment.Until(() => !pay.IsVisibleLoading, "the QR image");
                var shown = AppHost.Describe(PlatformHost.VisiblePage);
                Assert.DoesNotContain(Strings.ErrorViewDescription, shown);
                Assert.Contains(Strings.OperatorFeeDetailSaveImage, shown, StringComparison.OrdinalIgnoreCase);
                // The balance stays 0, because showing the QR does not pay the charge.
                Assert.Equal(0, server.State.FindAccount(Phone).Balance);
            }
            finally
            {
                // Sends the setting with no value to undo the one set at the start.
                server.Command("set CONFIRM_TAXI");
                SharedCache.LastSyncTime = newsSeen;
                Leave(wasSignedIn);
            }
        }

        private static void Leave(bool wasSignedIn)
        {
            // Closes any popup left open, such as the low-balance or old-booking popup.
            PopupNavigation.Instance.PopAllAsync(false);
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            if (!wasSignedIn)
            {
                // Deletes the stored user only when this test signed in.
                UserDao.DeleteAll();
            }
        }
    }
}
