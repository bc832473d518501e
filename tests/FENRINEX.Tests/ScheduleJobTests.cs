/*
 * Drives the app against the test taxi server to follow a booking scheduled for later: how it
 * reaches the home tab, what its detail shows, and how a cancel from the detail or a push removes
 * it or fails to. Each test signs in with one fixed phone and puts a schedule on that server
 * account, either by booking through the app or by setting it directly. It then opens the booking
 * page so the app fetches and stores the schedule, and goes back home. Leave runs in every finally
 * and clears the schedule on the server, the popups, the stored schedule and the session's
 * booking. It removes the user only when the test signed in itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.Confirm.BookSchedule;
using Shared.Business.Components.Home.Main.Fcm;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Core.Dialog;
using Shared.Core.FcmApns;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // A booking the server holds for a later time, on the home tab: its detail, its cancel, and the pushes that change it.
    [Collection(ServerCollection.Name)]
    public class ScheduleJobTests
    {
        /// <summary>
        /// One account serves all three tests, which share the server through the collection, so
        /// each must clear this account's schedule when it ends.
        /// </summary>
        private const string Phone = "0905552468";
        private readonly ServerFixture _fixture;

        public ScheduleJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        // Booked for later in the app, the schedule is kept on the server and comes back to the home tab after a restart.
        [Fact]
        public void ScheduleOnTheHomeTabOpensItsDetailAndCancels()
        {
            var server = _fixture.Server;
            // The result goes to Leave, which deletes the stored users only when it is false.
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            try
            {
                var schedule = BookForLater(server);
                // Starting again drops the app's in-memory state from the booking, so what the
                // home tab shows next has to come from the server.
                TestEnvironment.StartSignedIn(server, Phone);
                var home = OpenAndLeaveTheBookingPage();
                // The home tab writes the start as day/month, hour:minute, so that text is looked
                // for in the visible page's description.
                TestEnvironment.Until(() => AppHost.Describe(PlatformHost.VisiblePage).Contains(schedule.Start.ToString("dd/MM, HH:mm")), "the schedule on the home tab");
                // No driver has been assigned yet, so the card shows the no-driver text.
                Assert.Equal(Strings.DriverInfoBookScheduleNotExist, home.BookSchedule.DriverInfo);

                var detail = OpenDetail(home);
                Assert.Equal(schedule.From.Address, detail.FromAddress);
                Assert.Equal(schedule.To.Address, detail.ToAddress);
                // The detail uses another format than the home tab: hour:minute, then the full
                // date.
                Assert.Equal(schedule.Start.ToString("HH:mm - dd/MM/yyyy"), detail.BookScheduleDate);
                // Kept with the code the confirmation suggested: 21.000đ less CHAOBAN's 20%.
                Assert.Equal(Strings.FarePayLabel + ": " + Shared.Core.Utilities.Utils.FormatVndMoney(16800), detail.MoneyPay);
                // The sale line shows the discount itself, 21000 − 16800 = 4200, followed by the
                // code in brackets.
                Assert.Equal(Strings.FareSaleLabel + ": " + Shared.Core.Utilities.Utils.FormatVndMoney(4200) + " (CHAOBAN)", detail.PromotionMoney);
                detail.BookScheduleCancelCommand.Execute(null);
                // Answers the popup the cancel command opens; the wait below then looks for the
                // server's answer.
                TestEnvironment.Accept();
                TestEnvironment.Until(() => Top()?.MessageText == "Đã hủy lịch đặt xe", "the server's answer");
                // By the time the answer is shown, the server has already dropped the schedule
                // from the account.
                Assert.Null(server.State.FindAccount(Phone).Schedule);
                // Closing the answer lets the app return to the home tab.
                TestEnvironment.Accept();
                TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor && !home.BookSchedule.IsVisible, "the home tab without the schedule");
                // The schedule is deleted from the local store as well, not only hidden from the
                // card.
                Assert.Null(BookScheduleDao.GetActive());
            }
            finally
            {
                Leave(server, wasSignedIn);
            }
        }

        // The server assigns a driver, then drops the schedule; each push reaches the detail and the home tab.
        [Fact]
        public void PushesAssignTheDriverAndCancelTheSchedule()
        {
            var server = _fixture.Server;
            // The schedule is put on the server before the app starts rather than booked, so the
            // booking page fetches it.
            var schedule = Scheduled(server);
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            try
            {
                var home = OpenAndLeaveTheBookingPage();
                var detail = OpenDetail(home);
                // A schedule set up this way has no driver yet.
                Assert.False(detail.IsHaveDriverInfo);

                // The driver is put on the server's schedule too, so any later fetch agrees with
                // what the push says.
                var driver = schedule.Driver = TaxiServer.Driver.All[0];
                // The push carries the plate, car number, name and phone; the test then waits for
                // the detail to pick them up instead of checking at once.
                NotificationManager.Current.Receive(TestEnvironment.Push(NotificationType.DriverInfoBookSchedule, new { vehiclePlate = driver.Plate, privateCode = driver.CarNo, driverName = driver.Name, driverMobile = driver.Phone }), true);
                TestEnvironment.Until(() => detail.IsHaveDriverInfo, "the driver on the detail");
                Assert.Contains(driver.Name + " - " + driver.Phone, detail.DriverInfo);
                // The home card uses the DriverInfoBookSchedule format, name first and then phone.
                Assert.Equal(string.Format(Strings.DriverInfoBookSchedule, driver.Name, driver.Phone), home.BookSchedule.DriverInfo);

                // The server drops the schedule before the push arrives, so anything the app
                // fetches after it finds none.
                server.State.FindAccount(Phone).Schedule = null;
                // The cancel push names the booking only by its id.
                NotificationManager.Current.Receive(TestEnvironment.Push(NotificationType.BookScheduleCancel, new { bookId = schedule.BookId }), true);
                TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor && !home.BookSchedule.IsVisible, "the home tab without the schedule");
                Assert.Null(BookScheduleDao.GetActive());
            }
            finally
            {
                Leave(server, wasSignedIn);
            }
        }

        // A schedule the server no longer holds cannot be cancelled: the user is told, and it stays.
        [Fact]
        public void CancelOfAScheduleTheServerDroppedFails()
        {
            var server = _fixture.Server;
            // Only the server state matters here, so the returned schedule is not kept.
            Scheduled(server);
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            try
            {
                var detail = OpenDetail(OpenAndLeaveTheBookingPage());
                // The schedule is dropped on the server after the app has stored it, so the app
                // still shows one that the server will refuse to cancel.
                server.State.FindAccount(Phone).Schedule = null;
                detail.BookScheduleCancelCommand.Execute(null);
                TestEnvironment.Accept();
                TestEnvironment.Until(() => Top()?.MessageText == Strings.FeedbackFail, "the failure");
                TestEnvironment.Accept();
                // After the failed cancel the user stays on the detail page.
                Assert.IsType<BookScheduleDetail>(PlatformHost.VisiblePage);
                Assert.NotNull(BookScheduleDao.GetActive());
            }
            finally
            {
                Leave(server, wasSignedIn);
            }
        }

        // Books for later from the booking page as the themes that offer it do (BookScheduleViewModel.RegisterBookingSchedule).
        private static TaxiServer.Schedule BookForLater(TaxiServer.Server server)
        {
            // A fixed device position gives the booking page a pickup, whose formatted address the
            // wait below requires.
            Geolocation.SetLocation(21.0245, 105.8570);
            var home = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();
            TestEnvironment.Until(() => home.HighLightPlaces.DataSet.Count > 0, "the highlights");
            // Tapping the highlight makes it the destination and opens the booking page, as the
            // next wait checks.
            home.HighLightPlaces.TapCommand.Execute(home.HighLightPlaces.DataSet.First(h => h.Name == "Ga Hà Nội"));
            TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress?.FormattedAddress != null && SessionStore.ActiveBooked.DstAddress?.Name == "Ga Hà Nội", "the booking page");
            // The price must be ready before the schedule is registered.
            TestEnvironment.UntilPriced();
            // Tomorrow at 07:30 local time, counted from today's midnight.
            var start = DateTime.Today.AddDays(1).AddHours(7).AddMinutes(30);
            var booked = BookScheduleViewModel.RegisterBookingSchedule(start);
            // RegisterBookingSchedule returns a task, which is polled here until done and not
            // awaited.
            TestEnvironment.Until(() => booked.IsCompleted, "the schedule booked");
            Assert.True(booked.Result);
            var schedule = server.State.FindAccount(Phone).Schedule;
            // The server account must hold the same start, destination name and pickup address
            // that the app sent.
            Assert.Equal((start, "Ga Hà Nội", SessionStore.ActiveBooked.SrcAddress.FormattedAddress), (schedule.Start, schedule.To.Name, schedule.From.Address));
            return schedule;
        }

        private static TaxiServer.Schedule Scheduled(TaxiServer.Server server)
        {
            // The same start as BookForLater; pickup and destination are taken from the server's
            // place list by index.
            var schedule = new TaxiServer.Schedule
            {
                Start = DateTime.Today.AddDays(1).AddHours(7).AddMinutes(30), CompanyId = 1, VehicleTypeId = 1,
                From = server.Places[1], To = server.Places[6], Note = "Mang nhiều hành lý",
            };
            // The account is created if the phone has none, so this works before any sign-in.
            server.State.GetOrAddAccount(Phone).Schedule = schedule;
            return schedule;
        }

        // The booking page asks the server for its popup news (PopupNewsV3), which carry the schedule; then back home.
        private static DashboardTabViewJalbeTorViewModel OpenAndLeaveTheBookingPage()
        {
            Geolocation.SetLocation(21.0245, 105.8570);
            var home = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();
            TestEnvironment.Until(() => home.HighLightPlaces.DataSet.Count > 0, "the highlights");
            // Any highlight will do, because opening the booking page is what brings the schedule
            // in.
            home.HighLightPlaces.TapCommand.Execute(home.HighLightPlaces.DataSet.First());
            // The wait lasts until the schedule is stored locally, the same store the tests check
            // later.
            TestEnvironment.Until(() => BookScheduleDao.GetActive() != null, "the schedule kept");
            TestEnvironment.UntilPriced();
            // Back is pressed at most five times, each followed by up to 300 ms of waiting for the
            // home tab; if the home tab never shows, the Until after the loop fails with its
            // message.
            for (var i = 0; i < 5 && PlatformHost.VisiblePage is not HomeDashboardSfTabPageJalbeTor; i++)
            {
                PlatformHost.SendBackButtonPressed();
                MainThreadQueue.RunUntil(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, TimeSpan.FromMilliseconds(300));
            }
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor, "back on the home tab");
            return home;
        }

        // Taps the schedule on the home tab.
        private static BookScheduleDetailViewModel OpenDetail(DashboardTabViewJalbeTorViewModel home)
        {
            TestEnvironment.Until(() => home.BookSchedule.IsVisible, "the schedule on the home tab");
            // The card is found as the view whose tap recognizer is bound to the schedule's
            // command, then tapped the way a touch would be.
            var frame = TestEnvironment.Tree(PlatformHost.VisiblePage).OfType<View>().First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => g.Command == home.BookSchedule.Command));
            frame.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(frame);
            TestEnvironment.Until(() => PlatformHost.VisiblePage is BookScheduleDetail, "the schedule's detail");
            return (BookScheduleDetailViewModel)PlatformHost.VisiblePage.BindingContext;
        }

        /// <summary>
        /// The topmost AbstractPopup, or null when none is open; used to read a dialog's message.
        /// </summary>
        private static AbstractPopup Top() => PopupNavigation.Instance.PopupStack.OfType<AbstractPopup>().LastOrDefault();

        private static void Leave(TaxiServer.Server server, bool wasSignedIn)
        {
            // Leave also runs after a failure, so it undoes every piece of state a test could have
            // set, beginning with the server.
            server.State.FindAccount(Phone).Schedule = null;
            // Not awaited; the popups are removed without animation.
            PopupNavigation.Instance.PopAllAsync(false);
            BookScheduleDao.Delete();
            SessionStore.Current.BookSchedule = null;
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            // A user who was signed in before the test is kept for later tests; only one this test
            // signed in is removed.
            if (!wasSignedIn)
            {
                UserDao.DeleteAll();
            }
        }
    }
}
