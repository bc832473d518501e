/*
 * Signs in against the shared test server and walks the dashboard as a user does. It covers the
 * promotion tab's code and news lists, the account tab's notifications, and pushes that arrive
 * while the app runs or wait for a cold start, checking each page opened and the URL built from
 * server.HttpUrl. TestEnvironment.StartSignedIn reports whether a user was already signed in. Each
 * test deletes stored users at its end only when one was not, so an earlier sign-in is kept. Tabs
 * are reached by index through TapTab. Elements are found by walking the visible page's tree with
 * Find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using FENRINEX.Host;
using MagicGradients;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Fcm;
using Shared.Business.Components.Promotion;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.WeldeMex.AboutMe;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Notify;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Core;
using Shared.Core.FcmApns;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Shared.Business.Storage.Preference;
using Xunit;

namespace FENRINEX.Tests
{
    // Promotions, news, notifications and pushes, through the dashboard's tabs as a user reaches them.
    [Collection(ServerCollection.Name)]
    public class PromotionJobTests
    {
        private const string Phone = "0905551234";
        private readonly ServerFixture _fixture;

        public PromotionJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        // Tap the header of a dashboard tab in its tab bar, as the user does.
        private static void TapTab(int index)
        {
            // Counts tab headers in tree order, so the index is the tab's position: the tests use
            // 2 for promotions and 3 for the account. It taps the header's first gesture
            // recognizer.
            var header = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<TabItemHeaderContent>().ElementAt(index);
            ((TapGestureRecognizer)header.GestureRecognizers[0]).SendTapped(header);
        }

        /// <summary>
        /// Answers null while no element of type T is under the visible page, which the Until waits
        /// poll on.
        /// </summary>
        private static T Find<T>() where T : Element => TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<T>().FirstOrDefault();

        [Fact]
        public void PromotionTabListsCodesAndNewsThenBooksWithACode()
        {
            var server = _fixture.Server;
            var calls = new List<string>();
            // Server log lines are kept so the price request sent later can be checked for the
            // promotion code.
            server.Log = line => { lock (calls) calls.Add(line); };
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            TapTab(2);
            TestEnvironment.Until(() => Find<PromotionInfoTabView>() != null, "the promotion tab");
            var codes = Find<PromotionCodeTabView>().ViewModel;
            TestEnvironment.Until(() => codes.DataSet?.Count > 0, "the promotion codes");
            var codeList = TestEnvironment.Tree(Find<PromotionCodeTabView>()).OfType<SfListView>().First();
            // Uses the first sale-off in server state and finds its row by code in the listed
            // promotion codes.
            var saleOff = server.State.SaleOffs[0];
            var item = codes.DataSet.First(c => c.Code == saleOff.Code);
            // The row's expiry text must end with the sale-off's To date in dd/MM/yyyy. EndsWith
            // allows a leading label.
            Assert.EndsWith(saleOff.To.ToString("dd/MM/yyyy"), item.ExpDate);

            var tabs = TestEnvironment.Tree(Find<PromotionInfoTabView>()).OfType<SfTabView>().First();
            // The second inner tab of the promotion tab holds the promotion news.
            tabs.SendTabItemTapped(1);
            var news = Find<PromotionTabView>().ViewModel;
            TestEnvironment.Until(() => news.DataSet?.Count > 0, "the news");
            // The news row belongs to the sale-off when its PromotionNewId equals the sale-off's
            // Id.
            var newsItem = news.DataSet.First(n => n.Model.PromotionNewId == saleOff.Id);
            Assert.EndsWith(saleOff.From.ToString("dd/MM/yyyy"), newsItem.DateTimeStr);
            // Taps the row at the news item's index in the list view.
            TestEnvironment.Tree(Find<PromotionTabView>()).OfType<ListView>().First().NotifyRowTapped(news.DataSet.IndexOf(newsItem));
            TestEnvironment.Until(() => PlatformHost.VisiblePage is WebViewPage, "the news page");
            // The news page must load HttpUrl/promotion/{Id} for the tapped sale-off.
            Assert.Equal($"{server.HttpUrl}/promotion/{saleOff.Id}", ((UrlWebViewSource)TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<WebView>().Single().Source).Url);
            PlatformHost.SendBackButtonPressed();
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "back on the dashboard");

            // Returns to the codes tab and taps the sale-off's row through the list view found
            // earlier.
            tabs.SendTabItemTapped(0);
            codeList.SendItemTapped(item);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is PromotionDetail, "the promotion detail");
            var detail = (PromotionDetail)PlatformHost.VisiblePage;
            var gradient = (LinearGradient)TestEnvironment.Tree(detail).OfType<GradientView>().Single().GradientSource;
            // The detail header gradient runs from the primary color to white, in that order.
            Assert.Equal(new[] { Shared.Core.Resources.Colors.Primary, Color.White }, gradient.Stops.Select(stop => stop.Color));
            var detailModel = (PromotionDetailViewModel)detail.BindingContext;
            Assert.Equal(saleOff.Title, detailModel.TitlePromotion);
            // Opened from the code list, the detail shows its apply action. The push test expects
            // it hidden.
            Assert.True(detailModel.IsShowAction);
            SharedCache.LastSyncTime = 0; // as on a first run: the booking page shows the popup news
            // Applying the code opens the booking page. The log must then hold a
            // CheckPriceAndSaleOffCodeV6 call whose body carries this SaleCode.
            detailModel.ApplyPromotionCommand.Execute(null);
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>() != null, "the booking page");
            TestEnvironment.Until(() => TestEnvironment.Logged(calls, "HTTP CheckPriceAndSaleOffCodeV6", $"\"SaleCode\":\"{saleOff.Code}\""), "the price checked with the code");

            // The popup news the booking page asks for (PopupNewsV3), closed by its cancel label.
            TestEnvironment.Until(() => PlatformHost.VisiblePage is PopupPage { Content: NewsPopupV2 }, "the popup news");
            var popup = (NewsPopupV2)((PopupPage)PlatformHost.VisiblePage).Content;
            // The popup's title must be that of the first server news marked IsPopup.
            Assert.Equal(server.State.News.First(n => n.IsPopup).Title, popup.Tittle);
            // As on the first run, the cancel label is the first view with a gesture recognizer.
            var cancel = TestEnvironment.Tree(popup).OfType<View>().First(v => v.GestureRecognizers.Count > 0);
            ((TapGestureRecognizer)cancel.GestureRecognizers[0]).SendTapped(cancel);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is not PopupPage, "the popup closed");

            // Clears the active booking started by applying the code, before any sign-out below.
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            if (!wasSignedIn)
            {
                UserDao.DeleteAll();
            }
        }

        [Fact]
        public void NotificationsFromTheAccountTabOpenTheirDetail()
        {
            var server = _fixture.Server;
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            TapTab(3);
            TestEnvironment.Until(() => Find<AboutMeJALBETORTabView>() != null, "the account tab");
            var account = Find<AboutMeJALBETORTabView>();
            // Runs the account tab's notifications command through Tap on that view.
            TestEnvironment.Tap(account, ((AboutMeTabViewModel)account.BindingContext).NotificationPageCommand);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is NotifyJALBETORPage, "the notifications page");
            var notifications = TestEnvironment.ViewModel<NotifyTabViewJalbeTorViewModel>();
            // Waits until every server news item is listed, so the first row can be compared with
            // the newest one.
            TestEnvironment.Until(() => notifications.DataSet?.Count == server.State.News.Count, "the notifications");
            var newest = server.State.News.OrderByDescending(n => n.Date).First();
            var article = notifications.DataSet.First();
            Assert.Equal(newest.Title, article.Title);
            // The row's date must show the newest item's Date as dd/MM/yyyy.
            Assert.Equal(newest.Date.ToString("dd/MM/yyyy"), article.DateDisplayStr);

            TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<SfListView>().First().SendItemTapped(article);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is NotifyDetail, "the notification detail");
            var web = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<WebView>().Single();
            // The detail's web view must load HttpUrl/news/{Id} of the tapped item.
            Assert.Equal($"{server.HttpUrl}/news/{newest.Id}", ((UrlWebViewSource)web.Source).Url);

            if (!wasSignedIn)
            {
                UserDao.DeleteAll();
            }
        }

        // A push the user taps while the app runs, as the Android head hands it over (NotificationManager.Receive).
        [Fact]
        public void PushesOpenThePageTheirTypeNames()
        {
            var server = _fixture.Server;
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            // Uses the second sale-off, so the detail's title comes from this push alone.
            var saleOff = server.State.SaleOffs[1];
            // A Promotion push carries the title and promotion code, and must open that sale-off's
            // detail.
            NotificationManager.Current.Receive(TestEnvironment.Push(NotificationType.Promotion, new { title = saleOff.Title, promotionCode = saleOff.Code }), false);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is PromotionDetail, "the promotion detail");
            var detail = (PromotionDetailViewModel)PlatformHost.VisiblePage.BindingContext;
            Assert.Equal(saleOff.Title, detail.TitlePromotion);
            // Opened from a push, the detail hides its apply action.
            Assert.False(detail.IsShowAction);
            detail.OnBackCommand.Execute(null);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "back on the dashboard");

            var link = $"{server.HttpUrl}/news/1";
            // A Notification push carries its page in linkNotify. The web page must load exactly
            // that link.
            NotificationManager.Current.Receive(TestEnvironment.Push(NotificationType.Notification, new { title = "Thông báo", linkNotify = link }), false);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is WebViewPage, "the notification's web page");
            Assert.Equal(link, ((UrlWebViewSource)TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<WebView>().Single().Source).Url);
            // Exactly one WebViewPage may be on the navigation stack, so the push opened its page
            // once.
            Assert.Equal(1, Application.Current.MainPage.Navigation.NavigationStack.Count(p => p is WebViewPage));

            if (!wasSignedIn)
            {
                UserDao.DeleteAll();
            }
        }

        // A push tapped while the app was closed waits in CoreStore until the home tab loads, then opens its page.
        [Fact]
        public void PushAtColdStartOpensItsPageOnTheHomeTab()
        {
            var server = _fixture.Server;
            var link = $"{server.HttpUrl}/news/2";
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            // The push is stored in CoreStore before a fresh AppHost starts, as when the app is
            // launched from a tapped push.
            CoreStore.Current.NotificationEventArgs = new NotificationEventArgs(TestEnvironment.Push(NotificationType.News, new { title = "Tin mới", linkNotify = link }), false);
            new AppHost().Start($"127.0.0.1:{server.HttpPort}:{server.TcpPort}");
            TestEnvironment.Until(() => PlatformHost.VisiblePage is WebViewPage, "the news page");
            Assert.Equal(link, ((UrlWebViewSource)TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<WebView>().Single().Source).Url);
            // Once the page is open the stored push is cleared, so it is not handled again.
            Assert.Null(CoreStore.Current.NotificationEventArgs);

            if (!wasSignedIn)
            {
                UserDao.DeleteAll();
            }
        }

    }
}
