/*
 * Drives the app from start to finish against the collection's shared test server to check what
 * happens after a trip is booked: the no-car dialog, cancelling with a reason, meeting the car and
 * rating the driver. Each test books through Book, which signs in with this class's phone and
 * books from a home-tab highlight. The test then moves the trip on with text commands to the
 * server and waits for the app with TestEnvironment.Until. RunningTrip finds this phone's
 * unfinished trip, and the tests compare its Step with what the page shows. Every test calls Leave
 * in a finally, which cancels unfinished trips, closes popups and clears the stored booking for
 * the next test.
 */
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Form;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.PartnerComponents.WeldeMex.Book.ViewCar;
using Shared.Business.PartnerComponents.WeldeMex.Dashboard;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Syncfusion.SfRating.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // After a booking: no car found (book again or call the operator), cancel the trip, meet the car, rate the driver when the trip is done.
    [Collection(ServerCollection.Name)]
    public class TripJobTests
    {
        /// <summary>
        /// RunningTrip picks the server's trips by this phone, which keeps this class's trip apart
        /// from those of other accounts on the same server.
        /// </summary>
        private const string Phone = "0907654322";
        /// <summary>
        /// Holds the server that xUnit shares among all test classes of ServerCollection, so server
        /// state carries over between tests.
        /// </summary>
        private readonly ServerFixture _fixture;

        public TripJobTests(ServerFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void NoCarFoundThenBookAgain()
        {
            var server = _fixture.Server;
            // Book answers whether the phone was already signed in, and Leave in the finally
            // restores that state even when an assert fails.
            var wasSignedIn = Book(server);
            try
            {
                // Kept to tell the first trip from the one booked again, since the first one ends
                // on nocar and RunningTrip returns only unfinished trips.
                var first = RunningTrip(server);
                // The server reports that no car was found, and the app shows a dialog whose text
                // is formatted with the booked company's Reputation.
                server.Command("nocar");
                var dialog = TestEnvironment.Dialog();
                Assert.Equal(string.Format(Strings.ReLoginFailOperatorCancelNotCarInfo, SessionStore.ActiveBooked.Company.Reputation), dialog.MessageText);
                TestEnvironment.TapText(dialog, Strings.BookButtonNew);
                // The lambda waits until RunningTrip finds an unfinished trip that is a different
                // object from the first, which only the new booking creates.
                TestEnvironment.Until(() => RunningTrip(server) is { } again && again != first, "the booking again");
                // The first trip stays in server state after it ends, with NoCar as its step.
                Assert.Equal(TaxiServer.TripState.NoCar, first.Step);
                // After booking again the page is back on the waiting fragment, as it was after
                // the first booking.
                Assert.IsType<WaitDriverFragmentViewModel>(TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel);
            }
            finally
            {
                Leave(server, wasSignedIn);
            }
        }

        [Fact]
        public void CallTheOperatorWhenNoCarIsFound()
        {
            var server = _fixture.Server;
            var wasSignedIn = Book(server);
            try
            {
                server.Command("nocar");
                TestEnvironment.TapText(TestEnvironment.Dialog(), Strings.CallOperator);
                // The popup is pushed some time after the dialog tap, so the test polls the popup
                // stack before taking the popup with Single.
                TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.OfType<CallCompanyPopup>().Any(), "the operators to call");
                var popup = PopupNavigation.Instance.PopupStack.OfType<CallCompanyPopup>().Single();
                // Calling the operator leaves the page on the booking confirmation, not on the
                // waiting view.
                Assert.IsType<BookingConfirmFragmentWeldeMexViewModel>(TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel);
                // Both phone lists are sorted before they are compared, so the popup's order does
                // not matter, only that it holds the same phones as the server's companies.
                Assert.Equal(server.State.Companies.Select(c => c.Phone).OrderBy(p => p), ((CallCompanyPopupViewModel)popup.BindingContext).DataSet.Select(c => c.Phone).OrderBy(p => p));
                // Counting the dialer requests first lets the wait below detect a new request
                // rather than one left by an earlier test.
                var calls = PhoneDialer.Requests.Count;
                // Index 1 picks a company other than the first, so the check below shows that the
                // tapped row's phone is dialled, not simply the first one in the list.
                TestEnvironment.TapText(popup, server.State.Companies[1].Name);
                TestEnvironment.Until(() => PhoneDialer.Requests.Count > calls && PopupNavigation.Instance.PopupStack.Count == 0, "the dialer");
                Assert.Equal(server.State.Companies[1].Phone, PhoneDialer.Requests.Last());
            }
            finally
            {
                Leave(server, wasSignedIn);
            }
        }

        [Fact]
        public void CancelTheTripWithAReason()
        {
            var server = _fixture.Server;
            // Books with the server's second sale-off code, which BookFromAHighlight puts on the
            // active booking before pricing.
            var wasSignedIn = Book(server, server.State.SaleOffs[1].Code);
            try
            {
                var trip = RunningTrip(server);
                Assert.Equal(server.State.SaleOffs[1].Code, trip.SaleOffCode);
                // Two steps forward bring the trip to the point where the app shows the driver
                // info fragment, which the wait below checks.
                server.Command("next");
                server.Command("next");
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().StepContent is DriverInfoFragmentJalbeTor, "the driver on the tracking view");
                ((DriverInfoFragmentJalbeTorViewModel)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel).CancelBookCommand.Execute(null);
                // The cancel page loads its reasons from the server, so the wait is for a
                // non-empty DataSet on the pushed page, not only for the push.
                TestEnvironment.Until(() => Pushed<TripCancelPageViewModel>()?.DataSet?.Count > 0, "the cancel reasons");
                var cancel = Pushed<TripCancelPageViewModel>();
                // The page lists the server's cancel reasons in the server's order.
                Assert.Equal(server.State.CancelReasons, cancel.DataSet.Select(r => r.Value));
                // Cancelling before a reason is chosen is refused with a toast and leaves the trip
                // running.
                cancel.CancelTripCommand.Execute(null);
                Assert.Equal(Strings.PleaseSpecifyReason2, Toast.LastMessage);
                // The reason at index 2 is chosen, and it is checked below against the server's
                // reason at the same index.
                cancel.SelectReasonCommand.Execute(cancel.DataSet[2]);
                cancel.CancelTripCommand.Execute(null);
                // IsOver turns true once the server has handled the cancel, so the step and reason
                // are read only after that.
                TestEnvironment.Until(() => trip.IsOver, "the cancel on the server");
                Assert.Equal(TaxiServer.TripState.ClientCancelled, trip.Step);
                Assert.Equal(server.State.CancelReasons[2], trip.CancelReason);
                // After the cancel the page goes back to the booking confirmation and stays on top
                // of the navigation stack.
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking view again");
                Assert.Equal(Strings.BookedTaxiCancelSuccess, Toast.LastMessage);
                Assert.IsType<BookingPageOfNewUi>(Application.Current.MainPage.Navigation.NavigationStack.Last());

                // A cancelled trip does not use its code up: booking again carries it.
                TestEnvironment.UntilPriced();
                ((BookingConfirmFragmentWeldeMexViewModel)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel).Property.BookingButton.Command.Execute(null);
                // Only this second booking can produce an unfinished trip, since the first one is
                // over.
                TestEnvironment.Until(() => RunningTrip(server) != null, "the booking again");
                Assert.Equal(trip.SaleOffCode, RunningTrip(server).SaleOffCode);
            }
            finally
            {
                Leave(server, wasSignedIn);
            }
        }

        [Fact]
        public void MeetTheCarOnTheTrackingView()
        {
            var server = _fixture.Server;
            var wasSignedIn = Book(server);
            try
            {
                var trip = RunningTrip(server);
                server.Command("next");
                server.Command("next");
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().StepContent is DriverInfoFragmentJalbeTor, "the driver on the tracking view");
                // The view comes from StepContent and its view model from the view's
                // BindingContext, so the taps below go through the view's own bound commands.
                var view = (DriverInfoFragmentJalbeTor)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().StepContent;
                var driver = (DriverInfoFragmentJalbeTorViewModel)view.BindingContext;

                // The car still far away, meeting it asks to confirm; once confirmed the server has the customer on board.
                TestEnvironment.Tap(view, driver.NextViewCommand);
                // Tapping yes in the confirm dialog is what sends the meeting to the server.
                TestEnvironment.TapText(TestEnvironment.Dialog(), Strings.DialogConfirmMeetCarYes);
                // Waits both for the server's step to be OnBoard and for the dialog to be popped.
                TestEnvironment.Until(() => trip.Step == TaxiServer.TripState.OnBoard && PopupNavigation.Instance.PopupStack.Count == 0, "the customer on board");

                // The finish button takes the place of cancel and meet-car, greyed until the trip may be finished.
                var finish = TestEnvironment.Tree(view).OfType<Button>().Single(b => b.Command == driver.FinishViewCommand);
                Assert.True(finish.IsVisible);
                Assert.False(driver.IsVisibleDriverInfo);
                Assert.False(finish.IsEnabled);
                // Gray is the background the view model gives the finish button while it cannot be
                // used.
                Assert.Equal(Color.Gray, driver.FinishButton.BgColor);
            }
            finally
            {
                Leave(server, wasSignedIn);
            }
        }

        [Fact]
        public void RateTheDriverWhenTheTripIsDone()
        {
            var server = _fixture.Server;
            // The lock guards the list, because the test reads it while the server may still be
            // adding log lines.
            var calls = new List<string>();
            server.Log = line => { lock (calls) calls.Add(line); };
            var wasSignedIn = Book(server);
            try
            {
                var trip = RunningTrip(server);
                // pickup and then done take the trip straight to its end, without the next steps
                // the other tests use.
                server.Command("pickup");
                server.Command("done");
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().StepContent is RatingMainGrid, "the rating view");
                var grid = (RatingMainGrid)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().StepContent;
                var rating = (RatingMainGridViewModel)grid.BindingContext;
                // The feedback items load after the rating view appears, so the test waits for
                // them before tapping one.
                TestEnvironment.Until(() => rating.DataSet?.Count > 0, "the feedback menu");
                Assert.Equal(trip.Driver.Name, rating.DriverName);
                // The value is set on the control itself, so the view model gets it through its
                // binding, which the title check then proves.
                TestEnvironment.Tree(grid).OfType<SfRating>().Single().Value = 4;
                Assert.Equal("Tốt", rating.RatingStarViewModel.Title);
                rating.SendRatingCommand.Execute(null);
                // Sending with stars but no feedback item chosen is refused with a toast.
                Assert.Equal(Strings.PleaseSpecifyReason, Toast.LastMessage);
                // Taps the item at index 1 of the feedback list.
                TestEnvironment.Tree(grid).OfType<SfListView>().Single().SendItemTapped(1);
                rating.SendRatingCommand.Execute(null);
                TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.OfType<NotifyPagePopup>().Any(), "the thanks");
                // The server has stored four stars on the trip.
                Assert.Equal(4, trip.Stars);
                lock (calls)
                {
                    // The whole log line must match the text the server writes for the rating.
                    Assert.Contains(calls, line => line == $"trip {trip.BookId}: rated 4*  [42]");
                }
                Assert.Contains(Strings.ThankYouTitle, AppHost.Describe(PopupNavigation.Instance.PopupStack.OfType<NotifyPagePopup>().Single()));
                Assert.IsType<BookingConfirmFragmentWeldeMexViewModel>(TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel);
                // Back on the dashboard, tapping a highlight again must start a new booking, which
                // shows that the finished trip left no state behind.
                BackToDashboard();
                var dashboard = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();
                // The condition never holds, so RunUntil just runs the main-thread queue for the
                // full timeout.
                MainThreadQueue.RunUntil(() => false, System.TimeSpan.FromSeconds(2)); // the highlights take a tap each two seconds
                dashboard.HighLightPlaces.TapCommand.Execute(dashboard.HighLightPlaces.DataSet.First(h => h.Name == "Hồ Hoàn Kiếm"));
                TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "a new booking");
            }
            finally
            {
                Leave(server, wasSignedIn);
            }
        }

        /// <summary>
        /// The booking page, left after a trip, goes back to the dashboard under its back button (a dialog on it closes first).
        /// </summary>
        private static void BackToDashboard()
        {
            // Fails if the header icon is still the given glyph, before any back press is tried.
            Assert.NotEqual("\uf0c9", TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().Header.IconNameMenu);
            // Each poll either finds the dashboard visible or sends a back press; the && false
            // keeps a back press from ending the wait, so back is pressed again until the
            // dashboard shows.
            TestEnvironment.Until(() => PlatformHost.VisiblePage is HomeDashboardSfTabPageJalbeTor || PlatformHost.SendBackButtonPressed() && false, "the dashboard again");
        }

        /// <summary>
        /// SingleOrDefault returns null when this phone has no unfinished trip and throws when it
        /// has more than one, so a trip left running also fails a test.
        /// </summary>
        private static TaxiServer.Trip RunningTrip(TaxiServer.Server server) =>
            server.State.Trips.Values.SingleOrDefault(t => t.Phone == Phone && !t.IsOver);

        /// <summary>
        /// The view model of the page on top of the navigation stack (the start's news may stay shown over it).
        /// </summary>
        private static T Pushed<T>() where T : class => Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault()?.BindingContext as T;

        /// <summary>
        /// Signs in when needed and books from a highlight of the home tab, as BookingJobTests does; answers whether it was signed in.
        /// </summary>
        private static bool Book(TaxiServer.Server server, string code = null)
        {
            // Sets the device location before the app starts, so the source address that
            // BookFromAHighlight waits for can be filled.
            Geolocation.SetLocation(21.0245, 105.8570);
            var wasSignedIn = TestEnvironment.StartSignedIn(server, Phone);
            try
            {
                BookFromAHighlight(server, code);
            }
            catch
            {
                // A failed booking restores the store before the exception goes on, because the
                // caller has not yet entered its try and its finally will not run.
                Leave(server, wasSignedIn);
                throw;
            }
            return wasSignedIn;
        }

        private static void BookFromAHighlight(TaxiServer.Server server, string code)
        {
            // Takes the first element in the visible page's tree whose BindingContext is the
            // dashboard tab view model.
            var dashboard = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewJalbeTorViewModel>().First();
            TestEnvironment.Until(() => dashboard.HighLightPlaces.DataSet.Count > 0, "the highlights");
            dashboard.HighLightPlaces.TapCommand.Execute(dashboard.HighLightPlaces.DataSet.First(h => h.Name == "Hồ Hoàn Kiếm"));
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ActiveFragmentViewModel is BookingConfirmFragmentWeldeMexViewModel, "the booking confirmation");
            // Waits for the source address before the code is set and the price is awaited.
            TestEnvironment.Until(() => SessionStore.ActiveBooked.SrcAddress?.FormattedAddress != null, "the source address");
            if (code != null)
            {
                // Replaces the booking's promotion with one that holds only this code, before
                // UntilPriced waits for the price.
                SessionStore.ActiveBooked.PromotionStore = new PromotionStore { Code = code };
            }
            TestEnvironment.UntilPriced();
            ((BookingConfirmFragmentWeldeMexViewModel)TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel).Property.BookingButton.Command.Execute(null);
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>().ActiveFragmentViewModel is WaitDriverFragmentViewModel, "the waiting view");
            // Matches on SessionStore.User.Phone, the signed-in user, and waits until the server
            // holds an unfinished trip for that user.
            TestEnvironment.Until(() => server.State.Trips.Values.Any(t => t.Phone == SessionStore.User.Phone && !t.IsOver), "the booking on the server");
        }

        /// <summary>
        /// Leaves the store as found: no trip running, and signed out if it was not signed in.
        /// </summary>
        private static void Leave(TaxiServer.Server server, bool wasSignedIn)
        {
            // A booking's answer still on its way would be stored after this, and the next start would resume its trip.
            MainThreadQueue.RunUntil(() => RunningTrip(server) is not { } trip || SessionStore.ActiveBooked.BookCode == trip.BookId, System.TimeSpan.FromSeconds(10));
            // Closes the view-car TCP connections of the current page, if there is one, before the
            // server's trips are cancelled.
            TestEnvironment.CurrentPage<BookingPageOfNewUiViewModel>()?.ViewCarTcpProcess?.DisconnectAll();
            // Sends cancel until no trip on the server is unfinished, whatever its phone.
            while (server.State.Trips.Values.Any(t => !t.IsOver))
            {
                server.Command("cancel");
            }
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                PopupNavigation.Instance.PopAllAsync(false);
            }
            // Clears the active booking, so the next start does not resume it.
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            BookedHistoryDao.DeleteAll();
            if (!wasSignedIn)
            {
                // Deletes the stored user only when this test signed in, so a session that was
                // there before stays.
                UserDao.DeleteAll();
            }
        }
    }
}
