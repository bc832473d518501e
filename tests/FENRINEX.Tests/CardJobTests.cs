/*
 * Exercises the member card under the NewUi theme against the server. The tests cover the balance,
 * history and PIN, a gift to a second card, registering a card with its code, linking a card the
 * operator issued, exchanging points, and paying a trip by scanning its QR code. Each test
 * prepares cards and money through the server's console commands or its Post and IssueCard
 * helpers. It then opens the card or account page through OpenMemberCard or OpenAccountPage and
 * asserts on the server's ledger. Leave presses back until the booking home is current, then hands
 * over to MenuJobTests.Leave. Press waits between taps because commands ignore a second tap within
 * half a second.
 */
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Components.Account;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.MemberCard.AssociateCard;
using Shared.Business.Components.MemberCard.Payment;
using Shared.Business.Components.MemberCard.PinCode;
using System.IO;
using ZXing.Net.Mobile.Forms;
using System.Collections.Generic;
using Shared.Connect.Controller.Card;
using Rg.Plugins.Popup.Services;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using FENRINEX.Host;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using static FENRINEX.Tests.TestEnvironment;

namespace FENRINEX.Tests
{
    // The member card under NewUi (theme 1), opened from the account page of the booking home.
    [Collection(ServerCollection.Name)]
    public class CardJobTests
    {
        /// <summary>
        /// The default phone for OpenMemberCard, shared by the balance test and the gift test.
        /// </summary>
        private const string Phone = "0907000002";
        private readonly ServerFixture _fixture;

        public CardJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        // The card with its balance and history; the PIN changed, once refused for a confirmation that differs.
        [Fact]
        public void MemberCardBalanceHistoryAndPin()
        {
            var server = _fixture.Server;
            server.Command($"card {Phone}"); // typed on the server's console: the card issued, money posted to it
            var card = server.Cards[Phone];
            // The console reply ends with the card's balance after the post.
            Assert.EndsWith("balance 150000 đ", server.Command($"post {Phone} 150000 Nạp tại quầy"));
            var memberCard = OpenMemberCard(server);
            try
            {
                Assert.Equal(card.Serial, memberCard.Serial);
                // The balance is shown only after its command runs.
                Press(memberCard.CardTotalMoney.Command);
                Until(() => memberCard.CardTotalMoney.IsVisible, "the balance");
                Assert.Equal(Shared.Core.Utilities.Utils.FormatVndMoney(150000d), memberCard.CardTotalMoney.Text);

                // Opens the history through the card page's drawer item with that title.
                Tap(memberCard, Strings.MemberCardHistory);
                Until(() => CurrentPage<PaymentHistoryPageViewModel>()?.DataSet?.Count > 0, "the card history");
                Assert.Equal("Nạp tại quầy", CurrentPage<PaymentHistoryPageViewModel>().DataSet.Single().Note);
                // The page's text description must contain the posted note as a label.
                Assert.Contains("Label: Nạp tại quầy", AppHost.Describe(PlatformHost.VisiblePage));
                Back<MemberCardViewModel>();

                Tap(memberCard, Strings.ChangePinTitle);
                Until(() => CurrentPage<ChangePinPageV3ViewModel>() != null, "the PIN page");
                var pin = CurrentPage<ChangePinPageV3ViewModel>();
                // The two entries differ in their last digit, so the server must not be asked to
                // change the PIN.
                pin.EntryText.Text = "2468";
                pin.ConfirmEntryText.Text = "2469";
                Press(pin.AcceptButton.Command);
                Assert.Equal(Strings.PinDoesNotMatch, pin.AlertVm.Text);
                // The server still has the PIN it started with.
                Assert.Equal("0000", server.Ledger(card).Pin);
                pin.ConfirmEntryText.Text = "2468";
                Press(pin.AcceptButton.Command);
                // Waits on the server first, then accepts the success dialog.
                Until(() => server.Ledger(card).Pin == "2468", "the PIN changed");
                Dialog<UnitDialog>();
                Until(() => CurrentPage<MemberCardViewModel>() != null, "the card again");
                Assert.Equal("2468", server.Ledger(card).Pin);
            }
            finally
            {
                Leave(server);
            }
        }

        // A gift from this card to a second account's card moves the amount on the server.
        [Fact]
        public void GiftToSecondAccountMovesTheAmount()
        {
            var server = _fixture.Server;
            const string friend = "0907000003";
            server.State.GetOrAddAccount(friend).Name = "Lan";
            var to = server.IssueCard(friend);
            var from = server.IssueCard(Phone);
            // Posts the difference from the current balance, so the sender holds exactly 200,000
            // whatever earlier tests left. After the 50,000 gift it holds 150,000.
            server.Post(from, 200000 - from.Money, TransactionTypeApp.ADD_TO_WALLET, "Nạp tại quầy");
            // Taken before the gift, because the receiver's balance depends on earlier runs.
            var toMoney = to.Money;
            var memberCard = OpenMemberCard(server);
            try
            {
                Tap(memberCard, Strings.GiftMoney);
                Until(() => CurrentPage<GiftMoneyPageViewModel>() != null, "the gift page");
                var gift = CurrentPage<GiftMoneyPageViewModel>();
                var page = PlatformHost.VisiblePage;
                gift.ReceiverPhoneLabel.Text = friend;
                TestEnvironment.Tap(page, gift.ValidateReceiverCommand);
                // The receiver's card serial appears once the app has checked the phone with the
                // server.
                Until(() => AppHost.Describe(page).Contains("Label: " + to.Serial), "the receiver's card shown");
                Assert.Contains("Label: Lan", AppHost.Describe(page));
                // The amount field is found by its placeholder, and Single fails if that is not
                // exactly one entry.
                Tree(page).OfType<Entry>().Single(e => e.Placeholder == Strings.TransferMoneyInputMoneyTitle).Text = "50000";
                TestEnvironment.Tap(page, gift.GiftMoneyCommand);
                // First confirms the transfer in a pair dialog, then accepts the result.
                Dialog<PairDialog>();
                Dialog<UnitDialog>();
                Until(() => CurrentPage<MemberCardViewModel>() != null, "the card again");
                Assert.Equal((150000, toMoney + 50000), (from.Money, to.Money));
                // The receiver's first history entry must be the gift received.
                Assert.Equal(TransactionTypeApp.RECEIVE_GIFT_MONEY, server.Ledger(to).History[0].Type);
            }
            finally
            {
                Leave(server);
            }
        }

        // Without a card, the app offers to register one; the card is made once its one-time code is typed.
        [Fact]
        public void CardRegisteredWithItsOneTimeCode()
        {
            var server = _fixture.Server;
            const string phone = "0907000004";
            var account = OpenAccountPage(server, phone);
            try
            {
                // An account without a card gets a pair dialog offering to register one.
                account.TapMemberCardCommand.Execute(null);
                Dialog<PairDialog>();
                Until(() => CurrentPage<CreateMemberCardViewModel>() != null, "the card registration");
                var form = CurrentPage<CreateMemberCardViewModel>().Property;
                form.MemberName.Text = "Hà";
                // Takes the first gender in the list, since any value fills the form.
                form.GenderType.SelectedItem = form.GenderType.DataSource.First();
                CurrentPage<CreateMemberCardViewModel>().AcceptCommand.Execute(null);
                ValidateOtpCardViewModel otp = null;
                // The code view lives in a popup, so the trees of every popup are searched. The
                // lambda stores the match in otp.
                Until(() => (otp = PopupNavigation.Instance.PopupStack.SelectMany(Tree).Select(e => e.BindingContext).OfType<ValidateOtpCardViewModel>().FirstOrDefault()) != null, "the code view");
                // No card exists until the code is confirmed.
                Assert.Null(server.Cards.GetValueOrDefault(phone));
                otp.OtpEntry.Text = server.CardCode(phone);
                otp.ConfirmCommand.Execute(null);
                Dialog<UnitDialog>();
                Until(() => server.Cards.ContainsKey(phone), "the card made");
                Assert.Equal("Hà", server.State.FindAccount(phone).Name);
                Until(() => CurrentPage<AccountPageViewModel>() != null, "the account page again");
                // Press waits out the half-second block before tapping again.
                Press(account.TapMemberCardCommand);
                Until(() => CurrentPage<MemberCardViewModel>()?.Serial == server.Cards[phone].Serial, "the new card");
            }
            finally
            {
                Leave(server);
            }
        }

        // A card the operator issued for the phone is linked to the app, then opens as the member card.
        [Fact]
        public void CardIssuedByOperatorLinkedToTheApp()
        {
            var server = _fixture.Server;
            const string phone = "0907000008";
            server.State.GetOrAddAccount(phone);
            server.Command($"card {phone}");
            // The card stays issued but is no longer linked to the app, which is why the app
            // offers to link it.
            Assert.Contains("unlinked", server.Command($"unlink {phone}"));
            var card = server.Cards[phone];
            var account = OpenAccountPage(server, phone);
            try
            {
                account.TapMemberCardCommand.Execute(null);
                Dialog<PairDialog>();
                // Waits for the link form to be filled with the card's member name.
                Until(() => CurrentPage<AssociateMemberCardViewModel>()?.Property.MemberName.Text?.Length > 0, "the card to link");
                CurrentPage<AssociateMemberCardViewModel>().AcceptCommand.Execute(null);
                Until(() => CurrentPage<MemberCardViewModel>()?.Serial == card.Serial, "the linked card");
                // Linking through the app marks the card linked in the server's ledger.
                Assert.True(server.Ledger(card).Linked);
            }
            finally
            {
                Leave(server);
            }
        }

        // Points given by the operator become money on the card; the account page shows the points left, and their history.
        [Fact]
        public void PointsExchangedForMoney()
        {
            var server = _fixture.Server;
            const string phone = "0907000005";
            server.State.GetOrAddAccount(phone);
            server.Command($"card {phone}");
            // The console reply ends with the card's new point total.
            Assert.EndsWith("700 points now", server.Command($"points {phone} 700"));
            var card = server.Cards[phone];
            var money = card.Money;
            var account = OpenAccountPage(server, phone);
            try
            {
                Until(() => account.BonusPoints == 700, "the points");
                account.ExchangePointCommand.Execute(null);
                Until(() => CurrentPage<PointToMoneyViewModel>()?.PointToMoneyList?.Count > 0, "the exchange page");
                var exchange = CurrentPage<PointToMoneyViewModel>();
                Assert.Equal(700, exchange.CurrentPoint);
                // Picks the 500-point option, which the next line shows is worth 5,000.
                exchange.TapExchangePointToMoneyCommand.Execute(exchange.PointToMoneyList.Single(i => i.Point == 500));
                Assert.Equal(5000, exchange.ResultExchange);
                exchange.ConfirmPointToMoneyCommand.Execute(null);
                Until(() => CurrentPage<AccountPageViewModel>() != null, "the account page again");
                // The exchange leaves 700 − 500 = 200 points and adds 5,000 to the card's money.
                Assert.Equal((200, money + 5000), (card.BonusPoint, card.Money));
                Assert.Equal(200, account.BonusPoints);

                // The points' history (CustGetRewardDetail): the exchange, then the operator's gift.
                TestEnvironment.Tap(PlatformHost.VisiblePage, account.BonusPointDetailCommand);
                BonusPointDetailViewModel points = null;
                // The points' view sits inside the page, so it is found by its binding context.
                // The lambda keeps the match.
                Until(() => (points = Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<BonusPointDetailViewModel>().FirstOrDefault())?.DataSet?.Count > 0, "the points' history");
                // Newest first: the −500 exchange, then the operator's +700.
                Assert.Equal(new[] { string.Format(Strings.BonusPoint, -500), string.Format(Strings.BonusPoint, 700) }, points.DataSet.Select(p => p.BonusPoint));
                // The first row carries the total after the exchange, 200.
                Assert.Equal(string.Format(Strings.TotalPoint, 200), points.DataSet[0].NewPoint);
            }
            finally
            {
                Leave(server);
            }
        }

        // The driver's QR code of a trip, seen by the camera, is paid from the card.
        [Fact]
        public void TripPaidByScanningItsQrCode()
        {
            var server = _fixture.Server;
            const string phone = "0907000007";
            server.State.GetOrAddAccount(phone);
            var card = server.IssueCard(phone);
            server.Post(card, 300000, TransactionTypeApp.ADD_TO_WALLET, "Nạp tại quầy");
            // The trip is created directly on the server, without booking it through the app.
            var trip = server.State.NewTrip(server, phone, new Shared.Connect.Tcp.Writer.InitBookMessage1209
            {
                FromAddress = new Shared.Connect.Tcp.Writer.InitBookAddress { Lat = 21.0245f, Lng = 105.8570f },
                ToAddress = new Shared.Connect.Tcp.Writer.InitBookAddress { Lat = 21.0287f, Lng = 105.8523f },
            });
            // The fare the card must pay is the trip price less its discount.
            var fare = trip.Price - trip.Discount;
            // The scanner view is pointed at this PNG, and finally sets ImageFile back to null so
            // later tests start without it.
            ZXingScannerView.ImageFile = QrImage(JsonConvert.SerializeObject(new { BookId = trip.BookId, TotalMoney = fare, IsStaxi = true, TripTime = 1700000000 }));
            var memberCard = OpenMemberCard(server, phone);
            try
            {
                Tap(memberCard, Strings.CardScanQrCode);
                AppCardMainGridViewModel pay = null;
                Until(() => (pay = Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<AppCardMainGridViewModel>().FirstOrDefault()) != null, "the payment page");
                pay.Property.ConfirmButtonCommand.Execute(null);
                Dialog<UnitDialog>();
                Until(() => CurrentPage<MemberCardViewModel>() != null, "the card again");
                // The card loses the fare, and the server records the same amount as paid for this
                // trip.
                Assert.Equal((300000 - fare, fare), (card.Money, server.TripPayments[trip.BookId]));
            }
            finally
            {
                ZXingScannerView.ImageFile = null;
                // Deletes the same fixed temp file that QrImage writes.
                File.Delete(Path.Combine(Path.GetTempPath(), "fenrinex-trip-qr.png"));
                Leave(server);
            }
        }

        // A PNG of the QR code, as a phone's camera would see the driver's screen.
        private static string QrImage(string text)
        {
            // A fixed name, so the finally block of the QR test can delete it.
            var file = Path.Combine(Path.GetTempPath(), "fenrinex-trip-qr.png");
            File.WriteAllBytes(file, TaxiServer.Server.QrPng(text, 240));
            return file;
        }

        /// <summary>
        /// Starts under NewUi, signs in and opens the member card from the account page behind the header (the server's default MENU).
        /// </summary>
        internal static MemberCardViewModel OpenMemberCard(TaxiServer.Server server, string phone = Phone)
        {
            // Signs in under NewUi through OpenAccountPage, then opens the card from the account
            // page.
            var account = OpenAccountPage(server, phone);
            account.TapMemberCardCommand.Execute(null);
            // A non-null serial shows the card has loaded from the server.
            Until(() => CurrentPage<MemberCardViewModel>()?.Serial != null, "the member card");
            return CurrentPage<MemberCardViewModel>();
        }

        internal static AccountPageViewModel OpenAccountPage(TaxiServer.Server server, string phone)
        {
            // StartNewUi starts the app under NewUi and signs in. Its header's account tap opens
            // the account page.
            MenuJobTests.StartNewUi(server, phone).Header.AccountInfoTapCommand.Execute(null);
            Until(() => CurrentPage<AccountPageViewModel>() != null, "the account page");
            return CurrentPage<AccountPageViewModel>();
        }

        internal static void Leave(TaxiServer.Server server)
        {
            // While the booking home is not current, each poll presses back. The && false keeps
            // the press from ever ending the wait.
            Until(() => CurrentPage<BookingPageOfNewUiViewModel>() != null || PlatformHost.SendBackButtonPressed() && false, "the home again");
            MenuJobTests.Leave(server);
        }

        /// <summary>
        /// Taps the drawer item titled item. Single throws if no item, or more than one, has that
        /// name.
        /// </summary>
        internal static void Tap(MemberCardViewModel card, string item) => Press(card.ItemTappedCommand, card.DataSet.Single(i => i.DrawerName == item));

        // A tap after the half second that a command waits between two taps.
        internal static void Press(System.Windows.Input.ICommand command, object parameter = null)
        {
            // The condition is never true, so this pumps the main-thread queue for the full 600 ms
            // before the tap.
            MainThreadQueue.RunUntil(() => false, System.TimeSpan.FromMilliseconds(600));
            command.Execute(parameter);
        }

        // Taps the accept label of the dialog of that kind, once it is on top.
        internal static void Dialog<T>()
        {
            // Waits until the top popup is of type T, then accepts it.
            Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is T, typeof(T).Name);
            Accept();
        }

        /// <summary>
        /// Presses back on each poll until a page bound to T is current, the same trick as Leave.
        /// </summary>
        internal static void Back<T>() where T : class =>
            Until(() => CurrentPage<T>() != null || PlatformHost.SendBackButtonPressed() && false, typeof(T).Name);
    }
}
