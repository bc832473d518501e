/*
 * Drives the app end to end against the shared test server from ServerFixture. Each test signs in
 * through StartSignedIn, walks the account tab's pages by executing view-model commands and
 * sending taps to gesture recognizers, and uses Until to wait for a page, a view model or server
 * state to appear. The server's Settings, Cards and Log hook are shared across the collection.
 * Tests that add settings remove them afterwards, and the tests restore the session either by
 * signing in again or, through SignOutUnless, by deleting the stored user. QR codes are read back
 * from the stubbed barcode view's Matrix with Decode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENRINEX.Host;
using Newtonsoft.Json;
using Plugin.StoreReview;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Account;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.MemberCard;
using Shared.Business.Components.Support;
using Shared.Business.Form;
using Shared.Business.Languages;
using Shared.Business.PartnerComponents.WeldeMex.AboutMe;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.ZDeveloper;
using Shared.Business.ZDeveloper.ZUtils;
using Shared.Core.Dialog;
using Shared.Core.Language;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.Net.Mobile.Forms;
using ZXing.QrCode;
using static FENRINEX.Tests.TestEnvironment;

namespace FENRINEX.Tests
{
    // The account tab: the account page, its edit, log-out and delete; support, feedback, language, about; the developer page; the member card.
    [Collection(ServerCollection.Name)]
    public class AccountJobTests
    {
        private const string Phone = "0903330001";
        private readonly ServerFixture _fixture;

        public AccountJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        // The account page from the tab's header: its details, an edit that reaches the server and shows, then log-out.
        [Fact]
        public void ViewEditAndLogOutOfTheAccount()
        {
            var server = _fixture.Server;
            var calls = new List<string>();
            // Collects every server log line. The lock guards the list because lines are added by
            // the server's callback while the test reads the list later, under the same lock.
            server.Log = line => { lock (calls) calls.Add(line); };
            var wasSignedIn = StartSignedIn(server, Phone);
            // The phone is read from the session, not from the constant. All later server lookups
            // and the final sign-in use it.
            var phone = SessionStore.User.Phone;
            var photo = Path.Combine(Path.GetTempPath(), "avatar.jpg");
            // The four bytes are the JPEG start and end markers. The profile image checked later
            // must be exactly these bytes in base64.
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            new AppHost { Photo = photo }.Start($"127.0.0.1:{server.HttpPort}:{server.TcpPort}"); // as --photo or FENRINEX_PHOTO gives it
            Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "the dashboard");

            var tab = OpenAccountTab();
            // Opens the account page from the tab's header. The page's phone and name must match
            // the session and the server's account.
            tab.AccountInfoTapCommand.Execute(null);
            Until(() => ViewModel<AccountDetailV2ViewModel>() != null, "the account page");
            var detail = ViewModel<AccountDetailV2ViewModel>();
            Assert.Equal(phone, detail.Property.PhoneNumber.Text);
            Assert.Equal(server.State.FindAccount(phone).Name, detail.Property.Name.Text);

            detail.DoEditInfoCommand.Execute(null);
            Until(() => ViewModel<AccountEditViewModel>() != null, "the edit page");
            var edit = ViewModel<AccountEditViewModel>();
            edit.SelectAvatarImageCommand.Execute(null);
            Until(() => PlatformHost.VisiblePage is EditImagePage, "the photo from the gallery to edit");
            // The gallery pick returned the photo file written above, and the editor shows that
            // file. Tapping its Save item must lead back to the same edit view model, not a new
            // one.
            var editor = Tree(PlatformHost.VisiblePage).OfType<Syncfusion.SfImageEditor.XForms.SfImageEditor>().Single();
            Assert.Equal(photo, ((FileImageSource)editor.Source).File);
            editor.Tap(editor.ToolbarSettings.ToolbarItems.Single(item => item.Name == "Save"));
            Until(() => ViewModel<AccountEditViewModel>() == edit, "the edit page again");
            edit.Property.Name.Text = "Trần Minh";
            edit.Property.Email.Text = "minh@example.vn";
            edit.DoEditInfoCommand.Execute(null);
            // The wait on the server comes first, then the wait for the same detail view model to
            // show the new name. This way both the request and the page refresh are checked.
            Until(() => server.State.FindAccount(phone).Name == "Trần Minh", "the change on the server");
            Until(() => ViewModel<AccountDetailV2ViewModel>() == detail && detail.Property.Name.Text == "Trần Minh", "the change on the account page");
            Assert.Equal("minh@example.vn", server.State.FindAccount(phone).Email);
            // Base64 of the bytes FF D8 FF D9 written to avatar.jpg.
            Assert.Equal("/9j/2Q==", SessionStore.User.ProfileImageBase64);
            Assert.Contains("Trần Minh", tab.UserName);
            // The dashboard tab's own view model must also pick up the new name, not only the
            // account tab.
            Assert.Equal("Trần Minh", Tree(Application.Current.MainPage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First().FullName);

            detail.LogoutBtn.Command.Execute(null);
            Accept();
            Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage, "the sign-in page");
            Assert.False(SessionStore.User.IsRegister());
            lock (calls)
            {
                // Log-out must have reached the server as a call whose log line starts with "HTTP
                // Delete2 ".
                Assert.Contains(calls, line => line.StartsWith("HTTP Delete2 "));
            }

            // Log-out cleared the session. A test that found the app signed in signs in again, so
            // later tests start from the same state.
            if (wasSignedIn)
            {
                StartSignedIn(server, phone);
            }
        }

        // The account page offers deletion to the review accounts that the server's DEBUG setting names.
        [Fact]
        public void DeleteTheAccountWhenOffered()
        {
            var server = _fixture.Server;
            var wasSignedIn = StartSignedIn(server, Phone);
            var phone = SessionStore.User.Phone;
            OpenAccountTab().AccountInfoTapCommand.Execute(null);
            Until(() => ViewModel<AccountDetailV2ViewModel>() != null, "the account page");
            // Without the DEBUG setting the delete button stays hidden, even on the same account.
            Assert.False(ViewModel<AccountDetailV2ViewModel>().DeleteBtn.IsVisible);

            // Settings map a name to a pair of value text and type. For phone 0903330001 the value
            // is {"phoneReview":"0903330001"}, which names this account for review.
            server.Settings["DEBUG"] = (JsonConvert.SerializeObject(new { phoneReview = phone }), "Json");
            // Signs in again so that the app reads the new setting before the account page opens.
            StartSignedIn(server, phone);
            OpenAccountTab().AccountInfoTapCommand.Execute(null);
            Until(() => ViewModel<AccountDetailV2ViewModel>() != null, "the account page");
            var detail = ViewModel<AccountDetailV2ViewModel>();
            Assert.True(detail.DeleteBtn.IsVisible);
            detail.DeleteBtn.Command.Execute(null);
            Accept();
            Until(() => PlatformHost.VisiblePage is SignInJalbeTorPage, "the sign-in page");
            Assert.Null(server.State.FindAccount(phone));
            Assert.False(SessionStore.User.IsRegister());

            // Removes DEBUG so the delete button is not offered in later tests.
            server.Settings.TryRemove("DEBUG", out _);
            if (wasSignedIn)
            {
                StartSignedIn(server, phone);
            }
        }

        // Help topics, feedback with the hotline, and the terms, from the account tab.
        [Fact]
        public void SupportFeedbackHotlineAndTerms()
        {
            var server = _fixture.Server;
            var calls = new List<string>();
            server.Log = line => { lock (calls) calls.Add(line); };
            var wasSignedIn = StartSignedIn(server, Phone);
            var tab = OpenAccountTab();

            tab.SupportCommand.Execute(null);
            // If the page or its DataSet is still null, the comparison is false and Until keeps
            // waiting until topics are loaded.
            Until(() => ViewModel<SupportViewModel>()?.DataSet?.Count > 0, "the help topics");
            var support = ViewModel<SupportViewModel>();
            support.ListViewTapCommand.Execute(support.DataSet[0]);
            Until(() => ViewModel<WebViewPageParams>() != null, "the help topic");
            Assert.Equal($"{server.HttpUrl}/help/faq", ViewModel<WebViewPageParams>().WebUrl);
            // Two back presses: one leaves the help topic, the second leaves the support list,
            // returning to the account tab.
            PlatformHost.SendBackButtonPressed();
            PlatformHost.SendBackButtonPressed();

            tab.FeedbackCommand.Execute(null);
            Until(() => ViewModel<FeedBackViewModel>() != null, "the feedback page");
            var feedback = ViewModel<FeedBackViewModel>();
            feedback.HotLineCommand.Execute(null);
            // The hotline dials the first company's phone as the server lists it, seen as the last
            // recorded dial request.
            Assert.Equal(server.State.Companies[0].Phone, PhoneDialer.Requests.Last());
            feedback.FeedBackTitle = "Tài xế";
            feedback.FbContent = "Tài xế rất lịch sự";
            feedback.SendFeedbackCommand.Execute(null);
            // The feedback page closes once sending finishes. Only after that is the server log
            // checked.
            Until(() => ViewModel<FeedBackViewModel>() == null, "the feedback sent");
            lock (calls)
            {
                // The server logs feedback as "feedback from <phone>: <title> - <content>".
                Assert.Contains(calls, line => line == $"feedback from {SessionStore.User.Phone}: Tài xế - Tài xế rất lịch sự");
            }

            tab.OpenPolicyCommand.Execute(null);
            Until(() => ViewModel<WebViewPageParams>() != null, "the terms");
            Assert.Contains(server.HttpUrl, ViewModel<WebViewPageParams>().WebUrl);
            PlatformHost.SendBackButtonPressed();
            SignOutUnless(wasSignedIn);
        }

        // The about page shows its store link as a QR code; the language list (English offered by the server's LANGUAGE
        // setting) restarts the app in the language chosen: the about text, the tabs' titles and the account menu follow it.
        [Fact]
        public void AboutPageAndLanguage()
        {
            var server = _fixture.Server;
            var wasSignedIn = StartSignedIn(server, Phone);

            var about = OpenAbout();
            // The QR shown on the about page must decode to the view model's QrCodeUrl. The first
            // sharing text is kept so it can be compared after switching back.
            Assert.Equal(about.QrCodeUrl, Decode(Tree(PlatformHost.VisiblePage).OfType<ZXingBarcodeImageView>().Single()));
            var text = about.SharingItemList[0];
            PlatformHost.SendBackButtonPressed();

            var found = LanguageManager.Active.LocaleLanguage.Number;
            // Switches to whichever of the two languages is not active. If Vn is active the test
            // goes to En, and otherwise to Vn.
            var other = found == LanguageNumber.Vn ? LanguageNumber.En : LanguageNumber.Vn;
            SwitchLanguage(other);
            AssertTexts(other);
            Assert.StartsWith(other == LanguageNumber.Vn ? "JalbeTor là một ứng dụng" : "JalbeTor is a smart", OpenAbout().SharingItemList[0]);
            PlatformHost.SendBackButtonPressed();

            SwitchLanguage(found);
            AssertTexts(found);
            // After switching back, the about text must equal the one read before the first
            // switch.
            Assert.Equal(text, OpenAbout().SharingItemList[0]);
            PlatformHost.SendBackButtonPressed();
            SignOutUnless(wasSignedIn);
        }

        // With the server's member-card setting, the account page of the booking screen opens the member card; its QR (and the zoomed one) encode the card's serial.
        [Fact]
        public void MemberCardWithItsQrCode()
        {
            var server = _fixture.Server;
            var wasSignedIn = OpenCardAccountPage(server, "{}");
            // The card is issued on the server after the account page is open but before the
            // member card is tapped, so the card page loads it.
            var card = server.IssueCard(SessionStore.User.Phone);
            var member = OpenMemberCard();
            Assert.Equal(card.Serial, member.Serial);
            var qr = Decode(Tree(Application.Current.MainPage.Navigation.NavigationStack.Last()).OfType<ZXingBarcodeImageView>().Single());
            // The QR content must include "serial=" followed by the card's serial. Other fields
            // may surround it.
            Assert.Contains("serial=" + card.Serial, qr);
            member.ZoomQrCodeCommand.Execute(null);
            Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is ZXingZoomQrPopup, "the zoomed QR");
            // The zoomed popup must carry exactly the same QR content as the card page.
            Assert.Equal(qr, Decode(Tree(PopupNavigation.Instance.PopupStack.Last()).OfType<ZXingBarcodeImageView>().Single()));
            PopupNavigation.Instance.PopAsync();
            LeaveMemberCard(server, wasSignedIn);
        }

        // A card topped up by transfer shows the bank account and its QR code that the server gives.
        [Fact]
        public void TopUpTheMemberCardByQr()
        {
            var server = _fixture.Server;
            var wasSignedIn = OpenCardAccountPage(server, "{\"TopUpCardType\":3}");
            var card = server.IssueCard(SessionStore.User.Phone);
            card.PaidMethod = "Save";
            var member = OpenMemberCard();
            // The top-up row is picked by its localized drawer name. Single fails if there is none
            // or more than one.
            member.ListViewTapCommand.Execute(member.DataSet.Single(i => i.DrawerName == Strings.TopUpToCard));
            Until(() => CurrentPage<MbQrCodePageViewModel>() != null, "the top-up QR page");
            Assert.Equal(card.VirtualAccount, CurrentPage<MbQrCodePageViewModel>().Property.AccountNumber);
            // The page may show the same code in several views. Distinct with Single asserts that
            // all of them encode one content.
            var codes = Tree(Application.Current.MainPage.Navigation.NavigationStack.Last()).OfType<ZXingBarcodeImageView>().Select(Decode).Distinct();
            Assert.Equal($"bank=MB Bank;account={card.VirtualAccount};name={SessionStore.User.Name};note=NAP {card.Serial}", codes.Single());
            LeaveMemberCard(server, wasSignedIn);
        }

        // Without a card the server answers CardNotExist: the app offers to call the operator and shows no card.
        [Fact]
        public void MemberCardMissing()
        {
            var server = _fixture.Server;
            var wasSignedIn = OpenCardAccountPage(server, "{}");
            // The card is removed only after the account page is open, so the tap finds no card on
            // the server.
            server.Cards.TryRemove(SessionStore.User.Phone, out _);
            CurrentPage<AccountPageV2ViewModel>().TapMemberCardCommand.Execute(null);
            Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is PairDialog, "the dialog");
            var dialog = (PairDialog)PopupNavigation.Instance.PopupStack.Last();
            Assert.Equal("Bạn chưa có thẻ thành viên", dialog.MessageText);
            Assert.Equal(Strings.BtnCall, dialog.AcceptLabel);
            // No member-card page is pushed. The dialog is popped before leaving so that the back
            // loop can reach the dashboard.
            Assert.Null(CurrentPage<MemberCardViewModel>());
            PopupNavigation.Instance.PopAsync();
            LeaveMemberCard(server, wasSignedIn);
        }

        // The version line of the about page opens the developer page (this debug build asks no password: Utils.IsDebug);
        // its utilities ask the store for a review.
        [Fact]
        public void DeveloperPageFromTheAboutPage()
        {
            var wasSignedIn = StartSignedIn(_fixture.Server, Phone);
            OpenAbout().DeveloperCommand.Execute(null);
            Until(() => PlatformHost.VisiblePage is DeveloperPage, "the developer page");
            TapItem("Chức năng tiện ích");
            Until(() => PlatformHost.VisiblePage is TestUtils, "the utilities");
            // The count is taken before the tap, so the wait expects exactly one more review
            // request.
            var reviews = CrossStoreReview.Requests.Count;
            TapItem("appstore rating");
            Until(() => CrossStoreReview.Requests.Count == reviews + 1, "the review request");

            // If the dashboard is not visible, the condition presses back and then yields false
            // through the && false. Each poll of Until therefore goes back one page until the
            // dashboard shows.
            Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor || PlatformHost.SendBackButtonPressed() && false, "the dashboard again");
            SignOutUnless(wasSignedIn);
        }

        /// <summary>
        /// Finds the single SfListView on the visible page. Its items are name and action pairs,
        /// and the one whose name matches is tapped. Single fails when no item or several items
        /// match.
        /// </summary>
        private static void TapItem(string name)
        {
            var list = Tree(PlatformHost.VisiblePage).OfType<SfListView>().Single();
            list.SendItemTapped(list.ItemsSource.Cast<Tuple<string, Action>>().Single(i => i.Item1 == name));
        }

        // Signed in, with the server's settings for the menu and the member card, on the account page of the booking screen.
        private static bool OpenCardAccountPage(TaxiServer.Server server, string cardSettings)
        {
            // Sets MENU to {"IsSupportInMenu":false} for the duration of the test. LeaveMemberCard
            // removes it again.
            server.Settings["MENU"] = (JsonConvert.SerializeObject(new { IsSupportInMenu = false }), "Json");
            var settings = Newtonsoft.Json.Linq.JObject.Parse(cardSettings);
            settings["useMemberCard"] = true;
            // The card settings get useMemberCard added and are stored as compact JSON. For
            // example, {"TopUpCardType":3} becomes {"TopUpCardType":3,"useMemberCard":true}.
            server.Settings["MENU_MEMBERCARD_BONUSPOINT"] = (settings.ToString(Formatting.None), "Json");
            // The location is fixed before signing in, so the app starts with this position.
            Geolocation.SetLocation(21.0245, 105.8570);
            var wasSignedIn = StartSignedIn(server, Phone);

            var dashboard = Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();
            // The first highlight place can only be tapped once the list is loaded. Tapping it
            // opens the booking page, whose header leads to the account page.
            Until(() => dashboard.HighLightPlaces.DataSet.Count > 0, "the highlights");
            dashboard.HighLightPlaces.TapCommand.Execute(dashboard.HighLightPlaces.DataSet.First());
            Until(() => CurrentPage<BookingPageOfNewUiViewModel>() != null, "the booking page");
            CurrentPage<BookingPageOfNewUiViewModel>().Header.AccountInfoTapCommand.Execute(null);
            Until(() => CurrentPage<AccountPageV2ViewModel>() != null, "the account page");
            return wasSignedIn;
        }

        /// <summary>
        /// Expects the account page of the booking screen to be current, as OpenCardAccountPage
        /// leaves it.
        /// </summary>
        private static MemberCardViewModel OpenMemberCard()
        {
            CurrentPage<AccountPageV2ViewModel>().TapMemberCardCommand.Execute(null);
            Until(() => CurrentPage<MemberCardViewModel>() != null, "the member card");
            return CurrentPage<MemberCardViewModel>();
        }

        private static void LeaveMemberCard(TaxiServer.Server server, bool wasSignedIn)
        {
            // Uses the same back loop as the developer test to return to the dashboard.
            Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor || PlatformHost.SendBackButtonPressed() && false, "the dashboard again");
            // The booking page was opened on the way to the card, so the booking state is reset
            // before the settings are removed and the session is restored.
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            server.Settings.TryRemove("MENU", out _);
            server.Settings.TryRemove("MENU_MEMBERCARD_BONUSPOINT", out _);
            SignOutUnless(wasSignedIn);
        }

        private static AboutViewModel OpenAbout()
        {
            OpenAccountTab().OpenAboutUsCommand.Execute(null);
            Until(() => ViewModel<AboutViewModel>() != null, "the about page");
            return ViewModel<AboutViewModel>();
        }

        /// <summary>
        /// The current Application is kept so that the restart can be detected as a new
        /// Application.Current.
        /// </summary>
        private static void SwitchLanguage(LanguageNumber language)
        {
            var app = Application.Current;
            OpenAccountTab().Language.Command.Execute(null);
            Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is LanguageListPopup, "the languages");
            var list = (LanguageListPopupViewModel)PopupNavigation.Instance.PopupStack.Last().BindingContext;
            var item = list.DataSet.Single(l => l.Model.LocaleLanguage.Number == language);
            // The row to tap is the first view bound to the chosen language item that has gesture
            // recognizers. Its first tap recognizer gets the tap.
            var row = Tree(PopupNavigation.Instance.PopupStack.Last()).OfType<View>().First(v => v.BindingContext == item && v.GestureRecognizers.Count > 0);
            row.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(row);
            Accept();
            Until(() => Application.Current != app && PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "the app started again");
        }

        // The dashboard's tab titles and the account tab's menu in the language (MultiLingualStrings.vi.resx, else the neutral texts).
        private static void AssertTexts(LanguageNumber language)
        {
            var vi = language == LanguageNumber.Vn;
            var tabs = Tree(PlatformHost.VisiblePage).OfType<TabItemHeaderContent>().Select(tab => tab.Text);
            // For Vietnamese the tab titles must equal this list exactly. For English they only
            // need to differ from it.
            Assert.Equal(vi, tabs.SequenceEqual(new[] { "Trang chủ", "Hoạt động", "Ưu đãi", "Tài khoản" }));
            OpenAccountTab();
            // Describe must contain "Label: Ngôn ngữ" in Vietnamese or "Label: Language"
            // otherwise.
            Assert.Contains("Label: " + (vi ? "Ngôn ngữ" : "Language"), AppHost.Describe(PlatformHost.VisiblePage));
        }

        private static string Decode(ZXingBarcodeImageView view)
        {
            // Encoding runs when a bindable property changes, so Matrix can still be null. The
            // method waits for it first.
            Until(() => view.Matrix != null, "the QR code");
            var matrix = view.Matrix;
            // Adds a white margin of one eighth of the matrix width on every side. For example, a
            // 300-wide matrix gives a margin of 37 and an image of 374 by 374.
            var margin = matrix.Width / 8;
            int width = matrix.Width + 2 * margin, height = matrix.Height + 2 * margin;
            var pixels = new byte[width * height];
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    var inside = x >= margin && y >= margin && x < margin + matrix.Width && y < margin + matrix.Height;
                    // Set modules become black (0) and everything else white (255), one byte per
                    // pixel as Gray8 expects.
                    pixels[y * width + x] = inside && matrix[x - margin, y - margin] ? (byte)0 : (byte)255;
                }
            }

            // The view may draw the code without its quiet zone: read it as a bare code on a white margin.
            var source = new RGBLuminanceSource(pixels, width, height, RGBLuminanceSource.BitmapFormat.Gray8);
            var hints = new Dictionary<DecodeHintType, object> { [DecodeHintType.PURE_BARCODE] = true };
            return new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source)), hints).Text;
        }

        private static AboutMeTabViewModel OpenAccountTab()
        {
            // The account tab's header is the first view whose tap recognizer has the command
            // parameter "3".
            var header = Tree(PlatformHost.VisiblePage).OfType<View>()
                .First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t.CommandParameter?.ToString() == "3"));
            header.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(header);
            AboutMeTabViewModel tab = null;
            // The lambda stores the found view model in tab as it tests for it, so the value is
            // returned without a second search.
            Until(() => (tab = Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<AboutMeTabViewModel>().FirstOrDefault()) != null, "the account tab");
            return tab;
        }

        private static void SignOutUnless(bool wasSignedIn)
        {
            // A test that started signed out deletes the stored user, returning to the signed-out
            // state.
            if (!wasSignedIn)
            {
                UserDao.DeleteAll();
            }
        }
    }
}
