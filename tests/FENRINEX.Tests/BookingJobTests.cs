using System;
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Register;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.Book.ViewCar;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Register;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Core.Dialog;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // Book a taxi from a highlight of the home tab at the price shown for it, then wait for the car the server assigns.
    [Collection(ServerCollection.Name)]
    public class BookingJobTests
    {
        private const string Phone = "0907654321";
        private readonly ServerFixture _fixture;

        public BookingJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void BookFromAHighlightAndWaitForTheCar()
        {
            var server = _fixture.Server;
            var calls = new List<string>();
            server.Log = line => { lock (calls) calls.Add(line); };
            Geolocation.SetLocation(21.0245, 105.8570);
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);

            var dashboard = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();
            TestEnvironment.Until(() => dashboard.HighLightPlaces.DataSet.Count > 0, "the highlights");
            var highlight = dashboard.HighLightPlaces.DataSet.First(h => h.Name == "Hồ Hoàn Kiếm");
            dashboard.HighLightPlaces.TapCommand.Execute(highlight);
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
            Assert.Equal("Hồ Hoàn Kiếm", SessionStore.ActiveBooked.DstAddress.Name);
            TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress?.FormattedAddress != null, "the source address");

            // The confirm panel, laid out on the screen, asks the highlight's price and shows it.
            TestEnvironment.UntilPriced();
            Assert.True(TestEnvironment.Logged(calls, "HTTP CheckPriceAndSaleOffCodeV6", FormattableString.Invariant($"\"ToCoordinate\":{{\"Lat\":{highlight.Lat},\"Lng\":{highlight.Lng}}}")));
            var page = Application.Current.MainPage;
            var confirm = (BookingConfirmFragmentWeldeMexViewModel)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel;
            var price = confirm.ConfirmBookingProperty.ActiveVehicleTypeModel.PriceEstimate.Text;
            Assert.Contains(TestEnvironment.Tree(page).OfType<Label>(), l => l.Text == price);
            TestEnvironment.Tap(page, confirm.Property.BookingButton.Command);
            TestEnvironment.Until(() => server.State.Trips.Values.Any(t => t.Phone == SessionStore.User.Phone && !t.IsOver), "the booking on the server");
            var trip = server.State.Trips.Values.Single(t => t.Phone == SessionStore.User.Phone && !t.IsOver);
            // Booked with the code the server suggested, the price shown is the one charged after it.
            Assert.Equal("CHAOBAN", trip.SaleOffCode);
            Assert.StartsWith(ConfirmProcess.FormatMoney(trip.Price - trip.Discount, true) + " - ", price);
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel is WaitDriverFragmentViewModel, "the waiting view");
            var waiting = (WaitDriverFragmentViewModel)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel;
            Assert.Equal(Shared.Business.Utilities.UiUtils.GetDisplayAddress(SessionStore.ActiveBooked.SrcAddress), waiting.FromAddress);
            Assert.True(TestEnvironment.Logged(calls, "TCP <- 1209", $"\"CarType\":{trip.VehicleType.Id},\"Price\":{trip.Price - trip.Discount},"));

            server.Command("next");
            server.Command("next");
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().StepContent is DriverInfoFragmentJalbeTor, "the driver on the tracking view");
            // The server's time, taken from its TCP messages as from the HTTP header, keeps the app's clock offset small.
            Assert.InRange(Shared.Core.CoreStore.Current.DeltaTime, -60, 60);
            // The car's info is told in a note with the car's plate (the server's car type 1 is a contract car).
            var booked = SessionStore.ActiveBooked;
            Assert.Equal(string.Format(booked.Resource.BookCarInfoDescriptionContract, booked.VehicleInfo.VehicleNo), Toast.LastMessage);

            // The car drives to the pick-up and arrives: the trip turns to the arrival, told in a note with the plate.
            for (var i = 0; i < TaxiServer.Trip.MoveSteps; i++)
            {
                server.Command("next");
            }

            TestEnvironment.Until(() => booked.State == BookedStep.Invite, "the car's arrival");
            Assert.Equal(string.Format(booked.Resource.BookCaughtUserDescriptionContract, booked.VehicleInfo.VehicleNo), Toast.LastMessage);

            // Leave the store as found: no trip running, and signed out if it was not signed in.
            TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ViewCarTcpProcess.DisconnectAll();
            server.Command("cancel");
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            BookedHistoryDao.DeleteAll();
            if (!wasSignedIn)
            {
                UserDao.DeleteAll();
            }
        }
    }
}
