using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.History;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.History;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.Tcp.Writer;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // The Activity tab of the dashboard: the trips the server holds, their detail, a late rating and booking again.
    [Collection(ServerCollection.Name)]
    public class HistoryJobTests : IDisposable
    {
        private const string Phone = "0905551234";
        private static readonly InitBookAddress Theatre = new InitBookAddress { Lat = 21.0242f, Lng = 105.8575f, Name = "Nhà hát Lớn Hà Nội", FormattedAddress = "1 Tràng Tiền, Hoàn Kiếm, Hà Nội" };
        private static readonly InitBookAddress Station = new InitBookAddress { Lat = 21.0245f, Lng = 105.8412f, Name = "Ga Hà Nội", FormattedAddress = "120 Lê Duẩn, Văn Miếu, Đống Đa, Hà Nội" };
        private readonly TaxiServer.Server _server;
        private readonly List<string> _calls = new List<string>();
        private bool _wasSignedIn = true;

        public HistoryJobTests(ServerFixture fixture)
        {
            _server = fixture.Server;
            _server.Log = line => { lock (_calls) _calls.Add(line); };
        }

        // Leave the store as found: no trip being booked, and signed out if it was not signed in.
        public void Dispose()
        {
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            BookedHistoryDao.DeleteAll();
            if (!_wasSignedIn)
            {
                UserDao.DeleteAll();
            }
        }

        // Theatre → station, 22.000đ less the 15.000đ code, booked 25 minutes ago: listed with its addresses, 7.000đ and its booking time;
        // a trip booked after the tab was made comes in with a pull to refresh.
        [Fact]
        public void TheActivityTabListsTheTripsOfTheUser()
        {
            var trip = Trip(Station, done: true);
            var history = OpenActivityTab();
            var item = history.DataSet.First(i => i.HistoryParserOrder.BookCode == trip.BookId);
            for (Element e = ListOf(history); e != null; e = e.Parent)
            {
                Assert.True(e is not VisualElement { IsVisible: false }, e + " hides the trips");
            }

            var shown = Texts(ListOf(history).GetItemView(item));
            Assert.Contains(Theatre.FormattedAddress, shown);
            Assert.Contains(Shared.Core.Utilities.Utils.FormatMoney(7000), shown);
            Assert.Contains(trip.Created.ToString("HH:mm ") + ", " + trip.Created.ToString("dd/MM/yyyy"), shown);
            Assert.Contains(":" + trip.Driver.Name, shown);

            // A trip booked later the same day, after the tab was made, is listed once the list is pulled to refresh.
            MainThreadQueue.RunUntil(() => false, TimeSpan.FromSeconds(1.1));
            var later = _server.State.NewTrip(_server, Phone, new InitBookMessage1209 { FromAddress = Theatre, ToAddress = Station, CarType = 1 });
            later.Done();
            TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<RefreshView>().First(r => r.BindingContext == history).IsRefreshing = true;
            TestEnvironment.Until(() => history.DataSet?.Any(i => i.HistoryParserOrder.BookCode == later.BookId) == true, "the trip booked later");
        }

        // Expanding a trip and tapping it opens its detail; the fare opens the price sheet and the route its map.
        [Fact]
        public void TappingATripOpensItsDetail()
        {
            var trip = Trip(Station, done: true);
            var detail = OpenDetail(OpenActivityTab(), trip);
            Assert.Equal(Theatre.FormattedAddress, detail.FromAddressStr);
            Assert.Equal(Station.FormattedAddress, detail.ToAddressStr);
            Assert.EndsWith(Shared.Core.Utilities.Utils.FormatVndMoney(7000), detail.FeeDetail.Text);
            Assert.Equal(25, detail.History.TotalSecond);
            Assert.Equal($"{trip.Driver.Name} - FenriNex Taxi", detail.NameDriver);

            detail.FeeDetail.Command.Execute(null);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is PaymentPriceModalFromHistory, "the price sheet");
            var price = (PaymentPriceModalFromHistoryViewModel)PlatformHost.VisiblePage.BindingContext;
            Assert.Equal(Shared.Core.Utilities.Utils.FormatMoneyByThousand(22000), price.Property.Postage.Text);
            Assert.Equal(15000, price.Property.PromotionMoney.Text);
            Assert.Equal(Shared.Core.Utilities.Utils.FormatMoneyByThousand(7000), price.Property.CustomerPay.Text);
            price.Property.CompleteButton.Command.Execute(null);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HistoryDetailPage, "the detail again");

            Assert.True(detail.ViewRoute.IsVisible);
            detail.ViewRoute.Command.Execute(null);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is RouteTripDetail, "the route page");
            var map = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<Xamarin.Forms.GoogleMaps.Map>().First();
            TestEnvironment.Until(() => map.Polylines.Any(p => p.Positions.Count > 2), "the driven route on the map");
            TestEnvironment.Until(() => map.CameraPosition?.Target.Longitude is > 105.8412 and < 105.8575, "the map brought to the route");
        }

        // Five stars and a reason, sent later from the detail: DriverFeedbackLater rates the trip on the server.
        [Fact]
        public void RateATripLater()
        {
            var trip = Trip(Station, done: true);
            var detail = OpenDetail(OpenActivityTab(), trip);
            Assert.True(detail.IsVisibleRating);

            var (popup, rating) = OpenRating(detail);
            TestEnvironment.Tree(popup).OfType<SfRating>().First().Value = 5;
            TestEnvironment.Until(() => rating.RatingDriverList?.Count > 0, "the reasons for five stars");
            var reason = rating.RatingDriverList[1];
            TestEnvironment.Tree(popup).OfType<SfListView>().First().SendItemTapped(reason);
            rating.ConfirmCommand.Execute(null);

            TestEnvironment.Until(() => !detail.IsVisibleRating, "the rating sent");
            Assert.Equal(5, trip.Stars);
            lock (_calls)
            {
                Assert.Contains(_calls, line => line.StartsWith("HTTP GetFeedbackMenu "));
                Assert.Contains(_calls, line => line.StartsWith("HTTP DriverFeedbackLater") && line.Contains($"\"FeedbackTypeId\":{reason.FeedbackTypeId}"));
            }
        }

        // Book again, the same way: the booking confirmation opens with the trip's pick-up and destination.
        [Fact]
        public void BookAgainFromHistory()
        {
            var trip = Trip(Station, done: true);
            var detail = OpenDetail(OpenActivityTab(), trip);

            detail.BookAgainCommand.Execute(null);
            Assert.True(detail.IsBookAgain);
            detail.BookAgainAbCommand.Execute(null);

            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
            Assert.Equal(Theatre.FormattedAddress, SessionStore.ActiveBooked.SrcAddress.FormattedAddress);
            Assert.Equal(Station.FormattedAddress, SessionStore.ActiveBooked.DstAddress.FormattedAddress);
            TestEnvironment.Until(() =>
            {
                lock (_calls)
                {
                    return _calls.Any(line => line.StartsWith("HTTP CheckPriceAndSaleOffCodeV6") && line.Contains("\"ToCoordinate\":{\"Lat\":21.0245,\"Lng\":105.8412}"));
                }
            }, "the price of the same way");
        }

        // A trip the operator cancelled is shown as failed, with neither rating nor fare.
        [Fact]
        public void ACancelledTripShowsAsFailedAndCannotBeRated()
        {
            var trip = Trip(Station, done: false);
            var history = OpenActivityTab();
            var item = history.DataSet.First(i => i.HistoryParserOrder.BookCode == trip.BookId);
            Assert.False(item.IsStatusSuccess);
            Assert.Equal(0, item.TotalFee);

            var detail = OpenDetail(history, trip);
            Assert.False(detail.IsSuccess);
            Assert.False(detail.IsVisibleRating);
        }

        // Confirming a rating without stars sends nothing; the trip stays open to rating.
        [Fact]
        public void ARatingWithoutStarsIsNotSent()
        {
            var trip = Trip(Station, done: true);
            var detail = OpenDetail(OpenActivityTab(), trip);
            var (_, rating) = OpenRating(detail);

            rating.ConfirmCommand.Execute(null);
            TestEnvironment.Until(() => Shared.Core.Dialog.Toast.LastMessage == Shared.Core.Resources.Strings.DialogRateContentNull, "the note asking for stars");
            rating.IgnoreCommand.Execute(null);

            Assert.True(detail.IsVisibleRating);
            Assert.Equal(0, trip.Stars);
            lock (_calls)
            {
                Assert.DoesNotContain(_calls, line => line.StartsWith("HTTP DriverFeedbackLater"));
            }
        }

        // A trip booked without destination is booked again from its pick-up only, without asking the way.
        [Fact]
        public void ATripWithoutDestinationIsBookedAgainFromItsPickUp()
        {
            var trip = Trip(null, done: true);
            var detail = OpenDetail(OpenActivityTab(), trip);

            detail.BookAgainCommand.Execute(null);

            Assert.False(detail.IsBookAgain);
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
            Assert.Equal(Theatre.FormattedAddress, SessionStore.ActiveBooked.SrcAddress.FormattedAddress);
            Assert.False(SessionStore.ActiveBooked.DstAddress?.IsAvailable() == true);
        }

        /// <summary>
        /// Starts the app signed in (within the test, so that the app's awaits come back on its main-thread queue), then gives
        /// the user a trip from the theatre, booked 25 minutes ago with the CUOITUAN code, done or cancelled by the operator.
        /// </summary>
        private TaxiServer.Trip Trip(InitBookAddress to, bool done)
        {
            Geolocation.SetLocation(21.0245, 105.8570);
            _wasSignedIn = TestEnvironment.StartSignedIn(_server, Phone);
            _server.State.FindAccount(Phone).UsedSaleOffCodes.Clear(); // a done trip uses the code up: each is the user's first with it
            var trip = _server.State.NewTrip(_server, SessionStore.User.Phone, new InitBookMessage1209 { FromAddress = Theatre, ToAddress = to, CarType = 1, Promotion = "CUOITUAN" });
            trip.Created = DateTime.Now.AddMinutes(-25);
            if (done)
            {
                trip.Done();
            }
            else
            {
                trip.OperatorCancel();
            }
            return trip;
        }

        private static HistoryTabViewJalbeTorViewModel OpenActivityTab()
        {
            var page = PlatformHost.VisiblePage;
            var activity = TestEnvironment.Tree(page).OfType<Shared.Business.Form.TabItemHeaderContent>().First(h => h.Key == 1);
            ((TapGestureRecognizer)activity.GestureRecognizers[0]).SendTapped(activity);
            HistoryTabViewJalbeTorViewModel History() => TestEnvironment.Tree(page).Select(e => e.BindingContext).OfType<HistoryTabViewJalbeTorViewModel>().FirstOrDefault();
            TestEnvironment.Until(() => History()?.DataSet?.Count > 0 && History().IsRefreshing == false, "the trips on the Activity tab");
            return History();
        }

        private static SfListView ListOf(HistoryTabViewJalbeTorViewModel history) =>
            TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<SfListView>().First(l => l.BindingContext == history);

        private static List<string> Texts(Element view) => TestEnvironment.Tree(view).OfType<Label>()
            .Select(l => l.FormattedText == null ? l.Text : string.Concat(l.FormattedText.Spans.Select(s => s.Text))).ToList();

        /// <summary>
        /// Opens the trip as a user does: its header expands it, its content opens the detail.
        /// </summary>
        private static HistoryDetailViewModel OpenDetail(HistoryTabViewJalbeTorViewModel history, TaxiServer.Trip trip)
        {
            var item = history.DataSet.First(i => i.HistoryParserOrder.BookCode == trip.BookId);
            var expander = TestEnvironment.Tree(ListOf(history).GetItemView(item)).OfType<Expander>().First();
            ((TapGestureRecognizer)expander.Header.GestureRecognizers.Last()).SendTapped(expander.Header);
            Assert.True(item.IsExpanded);
            var content = expander.Content;
            ((TapGestureRecognizer)content.GestureRecognizers[0]).SendTapped(content);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HistoryDetailPage, "the trip's detail");
            return (HistoryDetailViewModel)PlatformHost.VisiblePage.BindingContext;
        }

        private static (RateDriverPopup, RateDriverPopupViewModel) OpenRating(HistoryDetailViewModel detail)
        {
            detail.RateDriverCommand.Execute(null);
            TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.LastOrDefault() is RateDriverPopup, "the rating popup");
            var popup = (RateDriverPopup)PopupNavigation.Instance.PopupStack.Last();
            return (popup, (RateDriverPopupViewModel)popup.BindingContext);
        }
    }
}
