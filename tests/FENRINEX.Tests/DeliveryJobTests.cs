/*
 * Drives the delivery flows end to end against a local taxi server that each test starts for
 * itself. The first test builds a cart of two orders into one multi-trip and follows it through
 * the driver's pickup, handover, completion and history. The second test books a single order over
 * TCP and checks the sender-payment exchange. Start routes every server log line into _calls, and
 * the assertions poll that log. OpenOrderForm brings the app from sign-in to a priced order form,
 * the other helpers act as a user would, and Leave in each finally stops the server and clears
 * stored data.
 */
using System.Collections.Generic;
using System.Linq;
using FENRINEX.Host;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Branch.DeliveryMulti;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.History.HistoryOrders;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Search;
using PageMap = Shared.Business.PageMap;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Connect.Controller.OrderTrip;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;
using Xunit;

namespace FENRINEX.Tests
{
    // Delivery under the dashboard theme (APP_THEME 2), whose home lists the routes: the delivery route, then orders.
    [Collection(ServerCollection.Name)]
    public class DeliveryJobTests
    {
        /// <summary>
        /// Orders are stored under this signed-in number, so ScheduleOrderDao.Count(Phone) tells
        /// how many orders the app kept for the user.
        /// </summary>
        private const string Phone = "0907333444";

        /// <summary>
        /// Filled by the server's log callback and read by the test; writes in Start and the counts
        /// in Polls and the tracking wait hold its lock.
        /// </summary>
        private readonly List<string> _calls = new List<string>();

        [Fact]
        public void OrdersBookedAsAMultiTripAndFollowedToDone()
        {
            // MultiOrder true makes the form add orders to a cart, which is later sent as one
            // InitMultiTrip request, instead of booking a single trip.
            var server = Start(true);
            try
            {
                var form = OpenOrderForm(server);
                // An empty receiver phone must be refused with a toast, and the zero count below
                // proves the refused order was not stored.
                form.Property.RecvPhone.Text = string.Empty;
                form.AddCardButton.Command.Execute(null);
                TestEnvironment.Until(() => Toast.LastMessage == Strings.DeliveryValidPhone, "the refusal of an order without the receiver's phone");
                Assert.Equal(0, ScheduleOrderDao.Count(Phone));
                form.Property.RecvPhone.Text = "0912345678";
                // The weight of 7 and goods value of 250000 typed here must reappear as
                // "WeightValue":7.0 and "GoodsPrice":250000 in the InitMultiTrip request checked
                // later.
                TypeInPopup(form.Property.GoodsWeight.Command, "7");
                TypeInPopup(form.Property.GoodsPrice.Command, "250000");
                // The add button was already tapped above, so a second tap inside the double-tap
                // guard would be ignored without this wait.
                Pause();
                form.AddCardButton.Command.Execute(null);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderListViewModel>() != null, "the cart");

                var cart = TestEnvironment.ViewModel<OrderListViewModel>();
                cart.Property.AddCardButton.Command.Execute(null);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderConfirmPageViewModel>() != null, "the second order form");
                form = TestEnvironment.ViewModel<OrderConfirmPageViewModel>();
                // The form's active service type gets a value only once the price has arrived, so
                // the order is not added before it is priced.
                TestEnvironment.Until(() => form.Property.ServiceType.GetActive()?.Value != null, "the second order's price");
                form.Property.RecvFullName.Text = "Trần Văn Nam";
                form.Property.RecvPhone.Text = "0987654321";
                form.AddCardButton.Command.Execute(null);
                // The same cart instance must come back holding both orders; a new list view model
                // would not show the selections made below.
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderListViewModel>() == cart && cart.DataSet.Count == 2, "both orders in the cart");
                // The order added last is listed first, ahead of the first form's default
                // receiver.
                Assert.Equal(new[] { "Trần Văn Nam", "Lê Thị Hoa" }, cart.DataSet.Select(item => item.ScheduleOrder.OrderTrip.RecvFullName));
                Assert.Equal(2, ScheduleOrderDao.Count(Phone));
                // Keeps each receiver's displayed price so the history's fees can be compared
                // against it at the end.
                var shown = cart.DataSet.ToDictionary(item => item.ScheduleOrder.OrderTrip.RecvFullName, item => item.Price.Text);

                var page = PlatformHost.VisiblePage;
                // Selecting one row sets the buy label's count to 1, and selecting all sets it to
                // 2; both are read from the rendered page description.
                TestEnvironment.Tap(page, cart.SelectedOneCommand, cart.DataSet[0]);
                Assert.Contains($"Label: {Strings.BtnBuy}(1)", AppHost.Describe(page));
                TestEnvironment.Tap(page, cart.Property.SelectedAll.Command);
                Assert.Contains($"Label: {Strings.BtnBuy}(2)", AppHost.Describe(page));
                TestEnvironment.Tap(page, cart.Property.AcceptButton.Command);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderListConfirmViewModel>()?.DataSet?.Count == 2, "the confirmation of both orders");
                TestEnvironment.ViewModel<OrderListConfirmViewModel>().AcceptButton.Command.Execute(null);
                // The test waits for both the return to the cart and the server's multi-trip log
                // line, so the order counts below are read after booking.
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderListViewModel>() == cart && TestEnvironment.Logged(_calls, "multi-trip "), "the multi-trip on the server");
                Assert.Equal(2, server.Orders.Count);
                Assert.True(TestEnvironment.Logged(_calls, "HTTP InitMultiTrip", "\"GoodsPrice\":250000") && TestEnvironment.Logged(_calls, "HTTP InitMultiTrip", "\"WeightValue\":7.0"), "the weight and goods value sent");
                // Right after booking, each order is still in the System group status, before any
                // driver takes it.
                Assert.All(cart.DataSet, item => Assert.Equal(OrderGroupStatus.System, item.ScheduleOrder.OrderTrip.GroupStatus));

                // The driver takes the orders; the list, shown again, asks their status.
                server.Command("next");
                // The list asks the server for status only when it is shown again, so Look leaves
                // and re-enters it after the server moves on.
                Look(cart, cart.DataSet[0]);
                TestEnvironment.Until(() => cart.DataSet.All(item => item.DriverName != null), "the driver of the orders");
                Assert.All(cart.DataSet, item => Assert.Equal(OrderStatus.BookedTaxi, item.ScheduleOrder.OrderTrip.Status));
                Assert.All(cart.DataSet, item => Assert.EndsWith(Strings.DriverReceivedOrder, item.Status.Text));

                // The first order's goods handed over to the driver.
                cart.ItemTappedExecute(cart.DataSet[0]);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderDetailPageViewModel>()?.AcceptButton.Text == Strings.OrderDriverInfoBtn, "the order waiting for its goods");
                // Snapshot of the status polls so far; the wait below requires a later poll, which
                // proves the list refreshed after the handover.
                var polls = Polls();
                TestEnvironment.ViewModel<OrderDetailPageViewModel>().AcceptButton.Command.Execute(null);
                // Exactly one order, the one whose goods were handed over, must reach
                // AcceptedDeliveryGoods.
                TestEnvironment.Until(() => server.Orders.Values.Count(o => o.Status == OrderStatus.AcceptedDeliveryGoods) == 1 && Polls() > polls, "the goods handed over, the list shown again");
                // Both orders still under "Shipping", each with its status.
                TestEnvironment.Tap(page, cart.TabServerViewModel.Command);
                // The first row now shows the driver-received status while the second keeps the
                // earlier text.
                TestEnvironment.Until(() => cart.DataSet.Count == 2 && cart.DataSet[0].Status.Text.EndsWith(Strings.OrderStatusDriverReceived), "the running orders under Shipping");
                Assert.EndsWith(Strings.DriverReceivedOrder, cart.DataSet[1].Status.Text);
                // The detail of the order handed over shows its driver.
                TestEnvironment.TapRow(cart.DataSet, cart.DataSet[0].Status.Text);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderDetailPageViewModel>()?.AcceptButton.Text == Strings.BtnComplete, "the detail of the order on its way");
                Assert.True(TestEnvironment.ViewModel<OrderDetailPageViewModel>().DriverInfo.IsVisible, "the driver card of the order on its way");
                // The driver's name shown on the page must be the one the server assigned to the
                // multi-trip.
                Assert.Contains("Label: " + server.Orders.Values.First().MultiTrip.Driver.Name, AppHost.Describe(PlatformHost.VisiblePage));
                // Its tracking button opens the driver's map, which asks the car's place at once and again on its timer's tick.
                var detail = TestEnvironment.ViewModel<OrderDetailPageViewModel>();
                TestEnvironment.Tap(PlatformHost.VisiblePage, detail.ToolbarItem.Command);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<HistoryDriverInfoViewModel>() != null, "the driver's map");
                // At least two TrackingLocation requests are needed: one on opening the map and
                // one on the timer's tick.
                TestEnvironment.Until(() => { lock (_calls) return _calls.Count(line => line.StartsWith("HTTP TrackingLocation")) >= 2; }, "the car's place asked again on the timer's tick");
                TestEnvironment.Tap(PlatformHost.VisiblePage, TestEnvironment.ViewModel<HistoryDriverInfoViewModel>().BackPressedCommand);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderDetailPageViewModel>() == detail, "the detail again");
                // PageMap.Back returns from the detail to the list, which is awaited as the same
                // cart instance.
                PageMap.Back();
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderListViewModel>() == cart, "the list again");
                // Lets the double-tap guard lapse before the next taps.
                Pause();

                // Both delivered: the list takes them off and counts them done.
                server.Command("done");
                // Showing the list again makes it fetch the done status, which removes both rows
                // and sets the Completed count to 2.
                Look(cart, cart.DataSet[1]);
                TestEnvironment.Until(() => cart.DataSource.Count == 0 && cart.TabCompleteViewModel.Text == 2, "the orders done");
                // Done orders are also removed from local storage.
                Assert.Equal(0, ScheduleOrderDao.Count(Phone));
                Assert.True(TestEnvironment.Logged(_calls, "order DH", "Giao hàng thành công"));

                // The list's "Completed" opens the history of the orders delivered.
                Pause();
                TestEnvironment.Tap(PlatformHost.VisiblePage, cart.TabCompleteViewModel.Command);
                Shared.Business.Components.History.HistoryMainGridViewModel history = null;
                // The history view model is found by scanning binding contexts in the visual tree;
                // the assignment inside the lambda keeps the last instance found for the asserts.
                TestEnvironment.Until(() => (history = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<Shared.Business.Components.History.HistoryMainGridViewModel>().FirstOrDefault())?.DataSet?.Count == 2, "the orders delivered in the history");
                // The names are sorted first, so the assertion does not depend on the order the
                // history lists them in.
                Assert.Equal(new[] { "Lê Thị Hoa", "Trần Văn Nam" }, history.DataSet.Select(item => item.HistoryParserOrder.HistoryOrderTrip.RecvFullName).OrderBy(n => n));
                Assert.All(history.DataSet, item => Assert.Equal(OrderStatus.Done, item.HistoryParserOrder.HistoryOrderTrip.OrderStatus));
                // Each at the fee the cart showed, after the order's code.
                Assert.All(history.DataSet, item => Assert.Equal(shown[item.HistoryParserOrder.HistoryOrderTrip.RecvFullName], item.TotalFee));
                // The detail of the row tapped shows the same total.
                var row = history.DataSet[0];
                // row is the history's first entry; the next asserts expect the detail opened by
                // tapping the "Status successful" text to show that row's total.
                TestEnvironment.TapRow(history.DataSet, "Status successful");
                TestEnvironment.Until(() => PlatformHost.VisiblePage is Shared.Business.Components.History.HistoryDetailPage, "the order's detail");
                Assert.Contains("Label: " + Shared.Core.Utilities.Utils.FormatVndMoney(row.TotalFee), AppHost.Describe(PlatformHost.VisiblePage));
            }
            finally
            {
                // Runs even when an assertion fails, so the next test in the server collection
                // starts without this test's server, trip, orders or user.
                Leave(server);
            }
        }

        // One order booked now, without the cart (ORDER_CONFIG single): a trip over TCP; at the pick-up the server tells the
        // sender's payment (2118), which the app answers (1218).
        [Fact]
        public void SingleOrderBookedNowIsPaidBySender()
        {
            // MultiOrder false books the form's order directly as one trip, without a cart.
            var server = Start(false);
            try
            {
                OpenOrderForm(server).AcceptCommand.Execute(null);
                TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderDetailPageViewModel>()?.AcceptButton.IsVisible == true, "the order to confirm");
                TestEnvironment.ViewModel<OrderDetailPageViewModel>().AcceptButton.Command.Execute(null);
                TestEnvironment.Until(() => TestEnvironment.Logged(_calls, "trip FN", "order to Lê Thị Hoa"), "the order's trip on the server");
                // With AutoPlay off, the trip reaches pick-up only on this command, which makes
                // the server send the payment message.
                server.Command("pickup");
                TestEnvironment.Until(() => TestEnvironment.Logged(_calls, "TCP <- 1218"), "the answer to the sender's payment");
                Assert.True(TestEnvironment.Logged(_calls, "TCP -> 2118", "\"SenderPayment\":"));
                // The sender pays the trip's price after its code, as the dialog tells.
                var trip = server.State.Trips.Values.Single(t => t.Phone == Phone);
                // The sender pays the trip price minus the CHAOBAN discount, which must come to
                // 16800.
                Assert.Equal(("CHAOBAN", 16800), (trip.SaleOffCode, trip.Price - trip.Discount));
                // The expected text replaces the first two characters of the BookId with "DH"; for
                // example, a BookId of "FN0042" gives "DH0042".
                var paid = string.Format(Strings.SenderPaymentAlertSuccess, Shared.Core.Utilities.Utils.FormatMoney(16800), "DH" + trip.BookId.Substring(2));
                TestEnvironment.Until(() => Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.OfType<AbstractPopup>().Any(p => p.MessageText == paid), "the sender's payment told");
            }
            finally
            {
                // The TCP connections are closed before the server stops; the null checks cover a
                // run that failed before the booking page opened.
                TestEnvironment.CurrentPage<BookingPageViewModel>()?.ViewCarTcpProcess?.DisconnectAll();
                Leave(server);
            }
        }

        /// <summary>
        /// AppTheme 2 gives the dashboard home, and AutoPlay false keeps trips still until Command
        /// is called; each step is delayed by 200 ms. Every log line is appended under the list's
        /// lock.
        /// </summary>
        private TaxiServer.Server Start(bool multiOrder) =>
            new TaxiServer.Server { AppTheme = 2, MultiOrder = multiOrder, StepDelay = 200, AutoPlay = false, Log = line => { lock (_calls) _calls.Add(line); } }.Start(TaxiServer.Server.FreePort(), 0);

        // From the program's start under the dashboard theme: the delivery route, a destination, the order form with its price.
        private static OrderConfirmPageViewModel OpenOrderForm(TaxiServer.Server server)
        {
            // The device location is set before sign-in, so the booking page starts from it.
            Geolocation.SetLocation(21.0245, 105.8570);
            TestEnvironment.StartSignedIn(server, Phone);
            var dashboard = TestEnvironment.Tree(PlatformHost.VisiblePage).Select(e => e.BindingContext).OfType<DashboardTabViewViewModel>().First();
            TestEnvironment.Until(() => dashboard.RoutesList.DataSet?.Count > 0, "the routes");
            // First throws if the server lists no GIAOHANG route, so the test fails here rather
            // than on the wrong route.
            dashboard.RoutesList.TapCommand.Execute(dashboard.RoutesList.DataSet.First(r => r.Model.RouteCode == "GIAOHANG"));
            TestEnvironment.Until(() => TestEnvironment.CurrentPage<BookingPageViewModel>()?.ActiveFragmentViewModel is BookingFragmentViewModel, "the booking page");
            var booking = (BookingFragmentViewModel)TestEnvironment.CurrentPage<BookingPageViewModel>().ActiveFragmentViewModel;
            Assert.True(RouteUtils.IsDelivery);
            Assert.Equal(Strings.DeliveryButton, booking.Property.BookingButton.Text);

            booking.Property.DstAddressVm.Command.Execute(null);
            TestEnvironment.Until(() => TestEnvironment.ViewModel<SearchAddressPageViewModel>() != null, "the search page");
            var search = TestEnvironment.ViewModel<SearchAddressPageViewModel>();
            search.AutoCompleteVm.SearchText.Text = "ga ha noi";
            // Both the text and the change command are driven, as typing into the entry would do,
            // to start the address search.
            search.AutoCompleteVm.TextChangeCommand.Execute("ga ha noi");
            TestEnvironment.Until(() => search.AutoCompleteVm.DataSet?.Count > 0, "the addresses found");
            search.ItemTapCommand.Execute(new ItemTappedEventArgs(search.AutoCompleteVm.DataSet[0], ItemType.Record));
            // The form is returned only after its price has loaded.
            TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderConfirmPageViewModel>()?.Property.ServiceType.GetActive()?.Value != null, "the order form and its price");
            return TestEnvironment.ViewModel<OrderConfirmPageViewModel>();
        }

        // Taps the form's row, types the number in the popup's entry and taps its confirm button.
        private static void TypeInPopup(System.Windows.Input.ICommand row, string number)
        {
            TestEnvironment.Tap(PlatformHost.VisiblePage, row);
            TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.Count > 0, "the popup");
            var popup = PopupNavigation.Instance.PopupStack.Last();
            // Single throws unless the popup has exactly one entry and one confirm button, which
            // keeps the typed number from going to the wrong field.
            TestEnvironment.Tree(popup).OfType<Xamarin.Forms.Entry>().Single().Text = number;
            var confirm = TestEnvironment.Tree(popup).OfType<Xamarin.Forms.Button>().Single(b => b.Text == Strings.BtnConfirm);
            confirm.Command.Execute(confirm.CommandParameter);
            // Waiting for the popup to close keeps the next tap from landing on it.
            TestEnvironment.Until(() => PopupNavigation.Instance.PopupStack.Count == 0, "the popup closed");
        }

        private static void Leave(TaxiServer.Server server)
        {
            // The server is stopped before the booked trip, stored order trips and user are
            // cleared from local storage.
            server.Stop();
            SessionStore.ActiveBooked.ResetWhenFinishBooking();
            OrderTripDao.DeleteAll();
            UserDao.DeleteAll();
        }

        // Opens an order's detail and comes back to the list, which asks the orders' status again as it shows.
        private static void Look(OrderListViewModel cart, OrderListItem item)
        {
            // Opening the detail and going back makes the list show itself again, which triggers
            // its status request.
            cart.ItemTappedExecute(item);
            TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderDetailPageViewModel>() != null, "the order's detail");
            PageMap.Back();
            TestEnvironment.Until(() => TestEnvironment.ViewModel<OrderListViewModel>() == cart, "the list again");
        }

        private int Polls()
        {
            lock (_calls)
            {
                // Counts only status polls for the multi-trip, ignoring other logged requests.
                return _calls.Count(line => line.StartsWith("HTTP GetMultiTripStatus"));
            }
        }

        // A second tap on a button within its double-tap guard (500 ms) is ignored: a user reads the screen first.
        private static void Pause() => MainThreadQueue.RunUntil(() => false, System.TimeSpan.FromMilliseconds(600));
    }
}
