/*
 * Backs the trip-history detail page. A view model takes a history record and page parameters,
 * turns them into display strings, visibility flags and commands, and launches follow-up actions
 * such as rating, rebooking, bill lookup and route replay. UpdateParam must run before
 * OnCreateView, because it stores the record and picks a support helper that the fee text and
 * rebooking depend on. The helper is either the plain booking variant or, when the record carries
 * an order trip, an order variant; the variant decides the fee total, the contract or receipt
 * link, and the order trip attached when booking again. Rebooking reads, and may refresh, the
 * shared ActiveBooked session store before passing a ScheduleOrder to a caller callback or to the
 * dashboard.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models.Extender;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.History
{
    public partial class HistoryDetailPage : NoSwipeBackPage
    {
        /// <summary>
        /// Loads the XAML markup declared for HistoryDetailPage into this instance, which builds
        /// its visual tree and bindings.
        /// </summary>
        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(HistoryDetailPage));
        }
    }

    /// <summary>
    /// Implements IUpdateParam so navigation can hand over the page parameters and the history
    /// record in one call.
    /// </summary>
    public class HistoryDetailViewModel : ViewModel, IUpdateParam<HistoryPageParam, HistoryModel>
    {
        /// <summary>
        /// Reads SessionStore on every access, so rebooking sees and changes the same session-wide
        /// booking state.
        /// </summary>
        protected ActiveBookedStore ActiveBooked
        {
            get => SessionStore.ActiveBooked;
        }

        private DelegateCommand _callCompanyCommand;
        public DelegateCommand CallCompanyCommand
        {
            get => _callCompanyCommand;
            set => SetProperty(ref _callCompanyCommand, value);
        }

        private DelegateCommand _bookAgainCommand;
        public DelegateCommand BookAgainCommand
        {
            get => _bookAgainCommand;
            set => SetProperty(ref _bookAgainCommand, value);
        }

        private DelegateCommand _rateDriverCommand;
        public DelegateCommand RateDriverCommand
        {
            get => _rateDriverCommand;
            set => SetProperty(ref _rateDriverCommand, value);
        }

        private DelegateCommand _bookAgainAbCommand;
        public DelegateCommand BookAgainAbCommand
        {
            get => _bookAgainAbCommand;
            set => SetProperty(ref _bookAgainAbCommand, value);
        }

        private DelegateCommand _bookAgainBaCommand;
        public DelegateCommand BookAgainBaCommand
        {
            get => _bookAgainBaCommand;
            set => SetProperty(ref _bookAgainBaCommand, value);
        }

        private DelegateCommand _searchBillCommand;
        public DelegateCommand SearchBillCommand
        {
            get => _searchBillCommand;
            set => SetProperty(ref _searchBillCommand, value);
        }

        private LabelLabelViewModel _feeDetail;
        public LabelLabelViewModel FeeDetail
        {
            get => _feeDetail;
            set => SetProperty(ref _feeDetail, value);
        }

        private LabelViewModel _vatBill;
        public LabelViewModel VatBill
        {
            get => _vatBill;
            set => SetProperty(ref _vatBill, value);
        }

        private bool _isVisibleRating;
        public bool IsVisibleRating
        {
            get => _isVisibleRating;
            set => SetProperty(ref _isVisibleRating, value);
        }

        private bool _isBookAgain;
        public bool IsBookAgain
        {
            get => _isBookAgain;
            set => SetProperty(ref _isBookAgain, value);
        }

        private string _carTypeStr;
        public string CarTypeStr
        {
            get => _carTypeStr;
            set => SetProperty(ref _carTypeStr, value);
        }

        private string _paymentMethodStr;
        public string PaymentMethodStr
        {
            get => _paymentMethodStr;
            set => SetProperty(ref _paymentMethodStr, value);
        }

        private Xamarin.Forms.Color _vehicleTintColor;
        public Xamarin.Forms.Color VehicleTintColor
        {
            get => _vehicleTintColor;
            set => SetProperty(ref _vehicleTintColor, value);
        }

        private string _bookTimeStr;
        public string BookTimeStr
        {
            get => _bookTimeStr;
            set => SetProperty(ref _bookTimeStr, value);
        }

        private string _fromAddressStr;
        public string FromAddressStr
        {
            get => _fromAddressStr;
            set => SetProperty(ref _fromAddressStr, value);
        }

        private string _toAddressStr;
        public string ToAddressStr
        {
            get => _toAddressStr;
            set => SetProperty(ref _toAddressStr, value);
        }

        private string _toAddress2Str;
        public string ToAddress2Str
        {
            get => _toAddress2Str;
            set => SetProperty(ref _toAddress2Str, value);
        }

        private bool _isVisibleToAddress2;
        public bool IsVisibleToAddress2
        {
            get => _isVisibleToAddress2;
            set => SetProperty(ref _isVisibleToAddress2, value);
        }

        private string _nameDriver;
        public string NameDriver
        {
            get => _nameDriver;
            set => SetProperty(ref _nameDriver, value);
        }

        private string _carNoPlate;
        public string CarNoPlate
        {
            get => _carNoPlate;
            set => SetProperty(ref _carNoPlate, value);
        }

        private string _phoneNumber;
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        private string _imageDriver;
        public string ImageDriver
        {
            get => _imageDriver;
            set => SetProperty(ref _imageDriver, value);
        }

        private string _iconVehicle;
        public string IconVehicle
        {
            get => _iconVehicle;
            set => SetProperty(ref _iconVehicle, value);
        }

        private string _totalSecond;
        public string TotalSecond
        {
            get => _totalSecond;
            set => SetProperty(ref _totalSecond, value);
        }

        private bool _isSuccess;
        public bool IsSuccess
        {
            get => _isSuccess;
            set => SetProperty(ref _isSuccess, value);
        }

        private string _imageVehicleType;
        public string ImageVehicleType
        {
            get => _imageVehicleType;
            set => SetProperty(ref _imageVehicleType, value);
        }

        private Action _rated; public Action Rated { get => _rated; set => SetProperty(ref _rated, value); }

        private HistoryModel _history;
        public HistoryModel History { get => _history; set => SetProperty(ref _history, value); }

        /// <summary>
        /// Holds the strategy object chosen in UpdateParam. It is null until that call, so the fee
        /// text and rebooking must not run earlier.
        /// </summary>
        private HistoryDetailBookingSupport _bookingSupport;

        private ViewViewModel _viewRoute;
        public ViewViewModel ViewRoute
        {
            get => _viewRoute;
            set => SetProperty(ref _viewRoute, value);
        }

        private LabelViewModel _orderTripViewModel;
        public LabelViewModel OrderTripViewModel
        {
            get => _orderTripViewModel;
            set => SetProperty(ref _orderTripViewModel, value);
        }

        private LabelViewModel _contractFile;
        public LabelViewModel ContractFile
        {
            get => _contractFile;
            set => SetProperty(ref _contractFile, value);
        }

        /// <summary>
        /// Loaded once in the constructor. The support helpers read IsContract from it, which works
        /// because the constructor always runs before UpdateParam.
        /// </summary>
        private Config.HistoryConfig _historyConfig;

        private HistoryPageParam _param;
        public HistoryPageParam Param { get => _param; set => SetProperty(ref _param, value); }

        /// <summary>
        /// Builds every command and child view model up front. The VAT bill row and the route
        /// viewer start visible only when their config flags are on, and OrderTripViewModel stays
        /// hidden until an order helper shows it.
        /// </summary>
        public HistoryDetailViewModel()
        {
            CallCompanyCommand = new DelegateCommand(CallCompany, 500);
            RateDriverCommand = new DelegateCommand(RateDriver, 500);
            BookAgainCommand = new DelegateCommand(BookAgain, 500);
            BookAgainAbCommand = new DelegateCommand(BookAgainAb, 500);
            BookAgainBaCommand = new DelegateCommand(BookAgainBa, 500);
            SearchBillCommand = new DelegateCommand(SearchBill, 500);
            OrderTripViewModel = new LabelViewModel()
            {
                IsVisible = false
            };

            _historyConfig = Config.ConfigParam.GetHistoryConfig();

            VatBill = new LabelViewModel(CopyBillCode, 500)
            {
                IsVisible = Config.ConfigParam.GetBoolean("ENABLE_BILL_VAT")
            };

            ViewRoute = new ViewViewModel(OnViewRoute, 500)
            {
                IsVisible = Config.ConfigParam.GetBoolean("MODULE_REVIEW_TRACKING_LOG")
            };

            FeeDetail = new LabelLabelViewModel(ShowFeeDetail);
        }

        public void UpdateParam(HistoryPageParam t, HistoryModel value)
        {
            Param = t;
            History = value;
            // A record whose HistoryParserOrder has a non-null HistoryOrderTrip gets the order
            // variant; every other record gets the plain booking variant.
            _bookingSupport = History.HistoryParserOrder?.HistoryOrderTrip != null ? new HistoryDetailOrderSupport(this) : new HistoryDetailBookingSupport(this);
            // Replaces ContractFile, so ContractFile stays null until UpdateParam has run.
            _bookingSupport.InitElectContract();
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Fills the display fields, then the rating flag, then narrows route visibility. Any
            // exception is written to the console and swallowed, so the later steps do not run;
            // for example, a failure while filling fields leaves the rating button hidden.
            try
            {
                GetHistoryDetail();
                CheckValidRating();
                // Keeps the route viewer only if the config flag made it visible and the record
                // has a tracking log; an empty log hides it even when the flag is on.
                ViewRoute.IsVisible = ViewRoute.IsVisible && !String.IsNullOrEmpty(History.TrackingLog);
            }
            catch(Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void GetHistoryDetail()
        {
            FromAddressStr = History.FromAddress;
            ToAddressStr = History.ToAddress;
            ToAddress2Str = History.ToAddress2;
            // The second destination row shows only when the record has a non-empty ToAddress2.
            IsVisibleToAddress2 = !String.IsNullOrEmpty(ToAddress2Str);
            CarTypeStr = Strings.GetDefaultString(History.CartypeVi, History.CartypeEn);
            ImageVehicleType = HistoryUtils.GetIconByHistory(History.CartypeId);
            // The fee row shows when the config always shows prices or when the transport fee is
            // positive. Its amount comes from the helper, so order records show the order total.
            FeeDetail.IsVisible = _historyConfig.IsPrice || History.TransportFee > 0;
            if (FeeDetail.IsVisible)
            {
                // With a positive distance the text is the formatted distance, a dash and the
                // money; with zero or negative distance it is only the money.
                FeeDetail.Text = History.Distance > 0 ? 
                    BookingUtils.FormatDistance(History.Distance) + " - " + Shared.Core.Utilities.Utils.FormatVndMoney(_bookingSupport.GetTotalFee())
                    : Shared.Core.Utilities.Utils.FormatVndMoney(_bookingSupport.GetTotalFee());
            }
            // This is null when the record has no parsed order, because the null-conditional stops
            // the chain there.
            PaymentMethodStr = History.HistoryParserOrder?.PaymentMethodName;

            VehicleTintColor = Config.ConfigParam.GetBookingPageConfig().IsVehicleTintColor ? Colors.Primary : Xamarin.Forms.Color.Transparent;
            BookTimeStr = UiUtils.ConvertLongToDate(History.BookTime, "dd/MM/yyyy - HH:mm");
            // Appends the company after a dash only when CompanyName has non-whitespace text.
            // CarNoPlate below is always joined with a dash, even if either part is empty.
            NameDriver = !String.IsNullOrWhiteSpace(History.CompanyName) ? History.NameDriver + " - " + History.CompanyName : History.NameDriver;
            CarNoPlate = History.CarNo + " - " + History.Plate;
            PhoneNumber = History.PhoneNumber;
            ImageDriver = History.ImageLink;
            IconVehicle = HistoryUtils.GetIconByHistory(History.CartypeId);

            // The duration is divided as if it were counted in minutes, with 1440 per day and 60
            // per hour. Only the largest non-zero unit is shown, and no remainder: 150 gives day 0
            // and hour 2, so the text uses 2 with the hour label, while 3000 gives day 2.
            int day = History.TotalSecond / 1440;
            int hour = History.TotalSecond / 60;
            int minute = History.TotalSecond;

            if (day > 0)
            {
                TotalSecond = String.Format(Strings.HistoryBookTotalTime, day, Strings.HistoryAddressDate);
            }
            else if (hour > 0)
            {
                TotalSecond = String.Format(Strings.HistoryBookTotalTime, hour, Strings.BookScheduleHour);
            }
            else
            {
                TotalSecond = String.Format(Strings.HistoryBookTotalTime, minute, Strings.BookScheduleMinute);
            }

            // Status 1 is the only value treated as success here, which matches the check in
            // CheckValidRating.
            IsSuccess = History.Status == 1;
            // The bill text is formatted even when EInvoiceInfo is empty; the copy action tests
            // for that case separately.
            VatBill.Text = String.Format(Strings.PassengerBillVat, History.EInvoiceInfo);
        }

        private void CallCompany()
        {
            PageMap.ShowCallPopup();
        }

        private async void RateDriver()
        {
            // The callback given to the popup hides the rating button again. Nothing else in this
            // class clears IsVisibleRating.
            await RateDriverPopup.Show(History, () =>
            {
                IsVisibleRating = false;
            });
        }

        private void CheckValidRating()
        {
            // Shows the rating button only when three conditions all hold: the
            // ENABLE_FEED_BACK_LATER flag is on, the trip status is 1, and the record allows
            // rating. This method never sets the flag to false.
            if(!Config.ConfigParam.GetBoolean("ENABLE_FEED_BACK_LATER"))
            {
                return;
            }

            if(History.Status != 1)
            {
                return;
            }

            if (!History.IsEnableRate)
            {
                return;
            }

            IsVisibleRating = true;
        }

        private void BookAgain()
        {
            // When Utils.IsOrigin reports the destination coordinates as the origin, the forward
            // trip is booked at once. Otherwise the method only sets IsBookAgain and books nothing
            // itself.
            if(Shared.Core.Utilities.Utils.IsOrigin(_history.ToLatCoordinate, _history.ToLongCoordinate))
            {
                BookAgainAb();
            }  
            else
            {
                IsBookAgain = true;
            }
        }

        private void BookAgainAb()
        {
            // Rebooks in the same direction: the source is the old pickup and the destination is
            // the old drop-off.
            var scheduleOrder = new ScheduleOrder
            {
                SrcAddress = new Models.BaAddress
                {
                    Lat = _history.FromLatCoordinate,
                    Lng = _history.FromLongCoordinate,
                    Name = _history.FromName,
                    FormattedAddress = _history.FromAddress,
                },
                DstAddress = new Models.BaAddress
                {
                    Lat = _history.ToLatCoordinate,
                    Lng = _history.ToLongCoordinate,
                    Name = _history.ToName,
                    FormattedAddress = _history.ToAddress,
                }
            };
            NextHomeBookingPage(scheduleOrder);
        }

        private void BookAgainBa()
        {
            // Rebooks the reverse trip by swapping the old pickup and drop-off.
            var scheduleOrder = new ScheduleOrder()
            {
                SrcAddress = new Models.BaAddress
                {
                    Lat = _history.ToLatCoordinate,
                    Lng = _history.ToLongCoordinate,
                    Name = _history.ToName,
                    FormattedAddress = _history.ToAddress,
                },
                DstAddress = new Models.BaAddress
                {
                    Lat = _history.FromLatCoordinate,
                    Lng = _history.FromLongCoordinate,
                    Name = _history.FromName,
                    FormattedAddress = _history.FromAddress,
                }
            };
            NextHomeBookingPage(scheduleOrder);
        }

        private async void NextHomeBookingPage(ScheduleOrder scheduleOrder)
        {
            // If the session lacks a vehicle type, company or route, it is first refreshed from
            // the new source coordinates. Any id still missing after that is sent as 0.
            if (ActiveBooked.VehicleType == null || ActiveBooked.Company == null || ActiveBooked.Route == null)
            {
                ActiveBooked.UpdateFullByLocation(scheduleOrder.SrcAddress.Lat, scheduleOrder.SrcAddress.Lng);
            }
            scheduleOrder.VehicleId = ActiveBooked.VehicleType?.VehicleId ?? 0;
            scheduleOrder.CompanyId = ActiveBooked.Company?.CompanyKey ?? 0;
            scheduleOrder.RouteId = ActiveBooked.Route?.RouteId ?? 0;
            scheduleOrder.LandmarkId = ActiveBooked.ActiveRegion?.LandmarkId ?? 0;
            // This is null for plain bookings. The order helper converts the parsed order so that
            // it can be booked again.
            scheduleOrder.OrderTrip = _bookingSupport.GetOrderTrip();
            // A BookAgain callback supplied in the page parameters takes precedence over the
            // default dashboard booking path.
            if (Param?.BookAgain != null)
            {
                Param.BookAgain(scheduleOrder);
            }
            else
            {
                BookingUtils.BookAgainFromHistoryOfDashboard(scheduleOrder);
            }
        }

        private void ShowFeeDetail()
        {
            // Opens the price modal for the record directly, without going through the helper's
            // ShowFeeDetail.
            PageMap.ShowPaymentPriceModalByHistory(History);
        }

        private void SearchBill()
        {
            // Does nothing when EInvoiceInfo is null, empty or equal to Strings.Empty. Otherwise
            // it opens the configured tax bill search link in a web view, and the invoice code is
            // not added to the link.
            if(String.IsNullOrEmpty(History.EInvoiceInfo) || History.EInvoiceInfo.Equals(Strings.Empty)) {
                return;
            }
            var param = new WebViewPageParams();
            param.Title = Strings.BillVatTitle;
            param.Header = Strings.BillVatTitle;
            param.WebUrl = Config.ConfigParam.GetTaxBillConfig().SearchLink;
            PageMap.Next(new WebViewPage(param));
        }

        private void OnViewRoute()
        {
            var srcAddress = new Position(_history.FromLatCoordinate, _history.FromLongCoordinate);
            var dstAddress = new Position(_history.ToLatCoordinate, _history.ToLongCoordinate);
            // Opens the route replay only when a tracking log exists and neither end position is
            // the origin. If any of these is missing, an info toast is shown instead.
            if(!String.IsNullOrEmpty(History.TrackingLog) && !srcAddress.IsOrigin() && !dstAddress.IsOrigin())
            {
                PageMap.Next(new RouteTripDetail(new TrackingLogModel(srcAddress, dstAddress, History.TrackingLog)));
            }
            else
            {
                Toast.Show(Strings.RouteTripDetailInfo);
            }
        }

        private async void CopyBillCode()
        {
            // Uses the same no-invoice test as SearchBill but tells the user with a toast.
            // Otherwise it copies the invoice text and confirms once the clipboard write
            // completes.
            if(String.IsNullOrEmpty(History.EInvoiceInfo) || History.EInvoiceInfo.Equals(Strings.Empty)) {
                Toast.Show(Strings.BillVatNotExit);
                return;
            }
            await Clipboard.SetTextAsync(History.EInvoiceInfo);
            Toast.Show(Strings.CopyToClipboard);
        }

        /// <summary>
        /// Plain booking helper that supplies the fee total, the electronic contract link and no
        /// order trip. Its public methods are virtual so that the order variant can replace each
        /// one.
        /// </summary>
        private class HistoryDetailBookingSupport
        {
            protected HistoryDetailViewModel ViewModel { get; set; }
            /// <summary>
            /// Reads through to the view model on every access, so it reflects whatever History the
            /// view model currently holds.
            /// </summary>
            protected HistoryModel History { get => ViewModel.History; }

            public HistoryDetailBookingSupport(HistoryDetailViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual async void ShowFeeDetail()
            {
                HistoryUtils.ShowFeeDetail(History);
            }

            public virtual int GetTotalFee()
            {
                // The discount is subtracted before the floor at zero and the addition fee is
                // added after it, so a large discount never cuts the addition fee. For example,
                // 50000 transport, 10000 waiting, 70000 discount and 5000 addition give -10000,
                // which is floored to 0, and the result is 5000.
                var totalFee = History.TransportFee + History.WaitingFee - History.Discount;
                if (totalFee < 0) totalFee = 0;
                totalFee += History.AdditionFee;
                return totalFee;
            }

            public virtual void InitElectContract()
            {
                // The link is built at tap time from the admin value, the current milliseconds,
                // the booking code and the user note. The row shows only when the history config
                // enables contracts.
                ViewModel.ContractFile = new LabelViewModel(() =>
                {
                    var param = new WebViewPageParams();
                    param.Title = Strings.PassengerElectronicContact;
                    param.Header = Strings.PassengerElectronicContact;
                    param.WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink, SessionStore.Net.Admin, DateTime.Now.CurrentMillis(), History.BookCode, History.UserNote);
                    PageMap.ShowWebView(param);
                }, 500)
                {
                    IsVisible = ViewModel._historyConfig.IsContract,
                    Text = Strings.PassengerElectronicContact
                };
            }

            public virtual OrderTrip GetOrderTrip()
            {
                return null;
            }
        }

        /// <summary>
        /// Order helper, created only when the record has a parsed order with an order trip. Its
        /// properties dereference HistoryParserOrder without a null check and rely on that
        /// selection.
        /// </summary>
        private class HistoryDetailOrderSupport : HistoryDetailBookingSupport
        {
            protected HistoryParserOrder HistoryParserOrder { get => ViewModel.History.HistoryParserOrder; }
            protected HistoryOrderTrip HistoryOrderTrip { get => HistoryParserOrder.HistoryOrderTrip; }


            public HistoryDetailOrderSupport(HistoryDetailViewModel viewModel)
                : base(viewModel)
            {
                // Shows the order row and sets its command to open the order detail popup for the
                // record's parsed order.
                ViewModel.OrderTripViewModel.IsVisible = true;
                ViewModel.OrderTripViewModel.CommandExecute = () =>
                {
                    LfPopupPage.Show(new HistoryOrders.HistoryOrderDetailPopup(new HistoryOrders.OrderDetailParam() { HistoryParserOrder = History.HistoryParserOrder }));
                };
            }

            public override void ShowFeeDetail()
            {
                HistoryUtils.ShowPriceDetailHistory(HistoryOrderTrip, ViewModel.History.Discount);
            }

            public override int GetTotalFee()
            {
                // Takes the total from the order trip and the record's discount rather than from
                // the transport and waiting fees.
                return HistoryUtils.GetOrderHistoryTotalMoney(HistoryOrderTrip, ViewModel.History.Discount);
            }

            public override void InitElectContract()
            {
                // Same row as the base version, but titled and linked as the delivery payment
                // receipt, using the system receipt link format with the same four arguments.
                ViewModel.ContractFile = new LabelViewModel(() =>
                {
                    var param = new WebViewPageParams();
                    param.Title = Strings.DeliveryPaymentReceipt;
                    param.Header = Strings.DeliveryPaymentReceipt;
                    param.WebUrl = string .Format(Resources.ConfigSystem.DeliveryPaymentReceiptLink, SessionStore.Net.Admin, DateTime.Now.CurrentMillis(), History.BookCode, History.UserNote);
                    PageMap.ShowWebView(param);
                }, 500)
                {
                    IsVisible = ViewModel._historyConfig.IsContract,
                    Text = Strings.DeliveryPaymentReceipt
                };
            }

            public override OrderTrip GetOrderTrip()
            {
                // Converts the parsed order so that NextHomeBookingPage can attach it to the
                // rebooked ScheduleOrder.
                return HistoryUtils.ConvertHistoryToOrder(HistoryParserOrder);
            }
        }
    }
}
