/*
 * Shows the detail of one booking opened from a notification. Reload fetches the user's online
 * history from the last three days, finds the entry whose book code matches, wraps it in History
 * and fills the bindable display strings and visibility flags. With no match, it leaves the page
 * and offers the history page instead. The commands act on that History for calling, rating, the
 * fee breakdown, the electronic contract, copying and searching the invoice code, and replaying
 * the route. They dereference History, so a load must have succeeded before any of them runs.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Core.MVVM;
using Shared.Business.Components.History;
using Shared.Connect.Http.ApiHistory;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Business.Config;
using Shared.Connect.ApiCore;
using Shared.Core.Resources;
using Shared.Business.Form;
using Shared.Business.Languages;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage;
using Shared.Business.Models.Extender;
using Shared.Connect.Http.Core;
using Shared.Core.Utilities;
using Shared.Business.Utilities;
using Shared.Business.Models;

namespace Shared.Business.Components.Home.Main.Fcm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationDetailPage : LfContentPage
    {

    }

    public class NotificationDetailViewModel : WaitViewViewModel
    {
        private string _fromAddressStr;
        private string _toAddressStr;
        private string _carTypeStr;
        private string _discountStr;
        private HistoryModel _history;
        private string _nameDriver;
        private string _carNoPlate;
        private string _phoneNumber;
        private string _imageDriver;
        private string _iconVehicle;
        private string _totalSecond;
        private bool _isSuccess;
        /// <summary>
        /// Starts true, so the contract row shows until UpdateView replaces it with the history
        /// config's value.
        /// </summary>
        private bool _isVisibleContract = true;
        private bool _isVisibleRating;
        private string _vatBill;
        private bool _isVisibleRoute;
        private bool _isVisibleBillVat;

        public DelegateCommand CallCompanyCommand { get; set; }
        public DelegateCommand RateDriverCommand { get; set; }
        public DelegateCommand ShowFeeDetailCommand { get; set; }
        public DelegateCommand ElectContractCommand { get; set; }
        public DelegateCommand CopyBillCodeCommand { get; set; }
        public DelegateCommand SearchBillCommand { get; set; }
        public DelegateCommand ViewRouteCommand { get; set; }

        public string VatBill {
            get => _vatBill;
            set => SetProperty(ref _vatBill, value, nameof(VatBill));
        }

        public bool IsVisibleRating {
            get => _isVisibleRating;
            set => SetProperty(ref _isVisibleRating, value, nameof(IsVisibleRating));
        }

        public string DiscountStr {
            get => _discountStr;
            set => SetProperty(ref _discountStr, value, nameof(DiscountStr));
        }

        public string CarTypeStr {
            get => _carTypeStr;
            set => SetProperty(ref _carTypeStr, value, nameof(CarTypeStr));
        }

        public string FromAddressStr {
            get => _fromAddressStr;
            set => SetProperty(ref _fromAddressStr, value, nameof(FromAddressStr));
        }

        public string ToAddressStr {
            get => _toAddressStr;
            set => SetProperty(ref _toAddressStr, value, nameof(ToAddressStr));
        }

        public string NameDriver {
            get => _nameDriver;
            set => SetProperty(ref _nameDriver, value, nameof(NameDriver));
        }

        public string CarNoPlate {
            get => _carNoPlate;
            set => SetProperty(ref _carNoPlate, value, nameof(CarNoPlate));
        }

        public string PhoneNumber {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value, nameof(PhoneNumber));
        }

        public string ImageDriver {
            get => _imageDriver;
            set => SetProperty(ref _imageDriver, value, nameof(ImageDriver));
        }

        public string IconVehicle {
            get => _iconVehicle;
            set => SetProperty(ref _iconVehicle, value, nameof(IconVehicle));
        }

        public string TotalSecond {
            get => _totalSecond;
            set => SetProperty(ref _totalSecond, value, nameof(TotalSecond));
        }

        public bool IsSuccess {
            get => _isSuccess;
            set => SetProperty(ref _isSuccess, value, nameof(IsSuccess));
        }

        public System.Action Rated { get; set; }

        public HistoryModel History {
            get => _history;
            set => SetProperty(ref _history, value, nameof(History));
        }

        public bool IsVisibleRoute {
            get => _isVisibleRoute;
            set => SetProperty(ref _isVisibleRoute, value, nameof(IsVisibleRoute));
        }

        public bool IsVisibleContract {
            get => _isVisibleContract;
            set => SetProperty(ref _isVisibleContract, value, nameof(IsVisibleContract));
        }

        public bool IsVisibleBillVat {
            get => _isVisibleBillVat;
            set => SetProperty(ref _isVisibleBillVat, value, nameof(IsVisibleBillVat));
        }

        /// <summary>
        /// All seven commands are built the same way, each pairing its handler with the same 500
        /// argument.
        /// </summary>
        public NotificationDetailViewModel()
        {
            CallCompanyCommand = new DelegateCommand(CallCompany, 500);
            RateDriverCommand = new DelegateCommand(RateDriver, 500);
            ShowFeeDetailCommand = new DelegateCommand(ShowFeeDetail, 500);
            ElectContractCommand = new DelegateCommand(ShowElectContract, 500);
            CopyBillCodeCommand = new DelegateCommand(CopyBillCode, 500);
            SearchBillCommand = new DelegateCommand(SearchBill, 500);
            ViewRouteCommand = new DelegateCommand(OnViewRoute, 500);
        }

        /// <summary>
        /// Starts the async load and returns at once without waiting, so History can still hold the
        /// previous booking when Reload returns.
        /// </summary>
        public void Reload(string bookCode) => GetListBookHistories(bookCode);

        /// <summary>
        /// This method is async void, so the caller cannot await it or catch its exceptions.
        /// Results show up only through History and the view state setters.
        /// </summary>
        private async void GetListBookHistories(string bookCode)
        {
            // With no connection, no request is sent; SetNotNetwork marks the state and the method
            // stops.
            if (!IsNetConnected())
            {
                SetNotNetwork();
                return;
            }

            // Asks for bookings made since three days before now, using the stored phone and
            // password and empty update and delete lists. The code lookup below can therefore only
            // find a booking from that window.
            var httpAction = new OnlineHistoryV2Controller()
                .OnSubscribe(new HistoryRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    RecentBookTime = UiUtils.GetLongFromDateTime(System.DateTime.Now.AddDays(-3)),
                    UpdateIDs = new List<string>(),
                    DeleteIDs = new List<string>()
                });
            // An empty history list counts as an error, so SetError with the not-booking message
            // runs instead of OnComplete.
            await httpAction.IsError(response => response.Histories.Count == 0)
                .OnError((ErrorCode i, HistoryResponse response) =>
                { SetError(Strings.NotificationDetailNotBooking); })
                .OnComplete(async response =>
                {
                    // A null or blank code skips the search and goes straight to the old-booking
                    // path below.
                    if (!string.IsNullOrWhiteSpace(bookCode))
                    {
                        // Codes are compared ignoring case under the current culture. If several
                        // entries share a code, the first one wins.
                        var model = response.Histories.FirstOrDefault(
                            item => item.BookCode.Equals(bookCode, System.StringComparison.CurrentCultureIgnoreCase));
                        if (model != null)
                        {
                            SetSuccess();
                            // The raw history item is wrapped here, and every later step reads
                            // only this wrapper.
                            History = new HistoryModel(model);
                            UpdateView();
                            return;
                        }
                    }

                    // No match: leave this page first, then show a dialog whose accept button
                    // opens the history page.
                    PageMap.Back();
                    await PairDialog.Get().SetMessage(Strings.NotificationDetailOldBooking)
                        .SetAcceptLabel(Strings.HistoryTitle)
                        .SetAcceptAction(popup => { PageMap.ShowHistoryPage(); }).Show();
                });
        }

        /// <summary>
        /// Fills the display fields and visibility flags from History. Any exception is written to
        /// the console and swallowed, so a failure partway leaves the fields after it at their
        /// earlier values.
        /// </summary>
        private void UpdateView()
        {
            try
            {
                GetHistoryDetail();
                CheckValidRating();
                if (ConfigParam.GetBoolean("MODULE_REVIEW_TRACKING_LOG", false))
                {
                    // Set only when the review-tracking module is on: the route button shows if
                    // the booking has a tracking log. When the module is off, the flag keeps its
                    // prior value.
                    IsVisibleRoute = !string.IsNullOrEmpty(History.TrackingLog);
                }

                IsVisibleContract = ConfigParam.GetHistoryConfig().IsContract;
                // Only ever sets the flag to true. When the setting is off, the flag keeps its
                // prior value, which is false on a new view model.
                if (ConfigParam.GetBoolean("ENABLE_BILL_VAT", false)) IsVisibleBillVat = true;
            }
            catch (System.Exception exception)
            {
                System.Console.WriteLine(exception);
            }
        }

        private void GetHistoryDetail()
        {
            FromAddressStr = History.FromAddress;
            ToAddressStr = History.ToAddress;
            CarTypeStr = LanguageManager.GetDefaultStrings(History.CartypeVi, History.CartypeEn);
            // Net amount = addition + transport + waiting fees − discount, floored at 0. For
            // example, fees of 0, 50000 and 10000 with a discount of 70000 give −10000, which is
            // shown as 0.
            var discount = History.AdditionFee + History.TransportFee + History.WaitingFee - History.Discount;
            if (discount < 0)
            {
                discount = 0;
            }

            DiscountStr = Core.Utilities.Utils.FormatVndMoney(discount);
            NameDriver = History.NameDriver;
            // Shown as car number, a dash, then the plate.
            CarNoPlate = History.CarNo + " - " + History.Plate;
            PhoneNumber = History.PhoneNumber;
            ImageDriver = History.ImageLink;

            // Looks up the booking's car type id in the active booking's route. If the route or
            // its vehicle list is null, or nothing matches, the generic all-types icon is used.
            var vehicleType = SessionStore.ActiveBooked.Route?.VehicleTypes?
                .FirstOrDefault(c => c.VehicleId == History.CartypeId);
            if (vehicleType != null)
            {
                IconVehicle = BookingUtils.GetIconSource(vehicleType, Images.IcTypeAll);
            }
            else
            {
                IconVehicle = Images.IcTypeAll;
            }

            // The value is divided as minutes: by 60 for hours and by 60 and 24 for days. The
            // first unit, from days down, whose quotient is above zero is shown. For example, 2880
            // gives day 2, so the day unit is used.
            var day = History.TotalSecond / 60 / 24;
            var hour = History.TotalSecond / 60;
            var min = History.TotalSecond;
            if (day > 0)
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, day, Strings.HistoryAddressDate);
            else if (hour > 0)
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, hour, Strings.BookScheduleHour);
            else
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, min, Strings.BookScheduleMinute);
            // Status 1 counts as a successful trip; CheckValidRating applies the same test.
            IsSuccess = History.Status == 1;
            // Puts the invoice code into the VAT text, whatever its value, including null or
            // empty.
            VatBill = string.Format(Strings.PassengerBillVat, History.EInvoiceInfo);
        }

        private void CallCompany()
        {
            PageMap.ShowCallPopup();
        }

        /// <summary>
        /// Passes the popup a callback that hides the rating button.
        /// </summary>
        private async void RateDriver()
        {
            await RateDriverPopup.Show(History, () => { IsVisibleRating = false; });
        }

        /// <summary>
        /// The rating button shows only when the feedback-later setting is on, the status is 1 and
        /// the history allows rating. Otherwise the flag is left unchanged.
        /// </summary>
        private void CheckValidRating()
        {
            if (!ConfigParam.GetBoolean("ENABLE_FEED_BACK_LATER", false))
            {
                return;
            }

            if (History.Status != 1)
            {
                return;
            }

            if (!History.IsEnableRate)
            {
                return;
            }

            IsVisibleRating = true;
        }

        /// <summary>
        /// Formats each fee part, plus the same floored net total used for DiscountStr, and shows
        /// them in the fee popup.
        /// </summary>
        private async void ShowFeeDetail()
        {
            var wayPointsFee = Core.Utilities.Utils.FormatVndMoney(History.TransportFee);
            var isWaitingFee = Core.Utilities.Utils.FormatVndMoney(History.WaitingFee);
            var isAdditionFee = Core.Utilities.Utils.FormatVndMoney(History.AdditionFee);
            var isDiscount = Core.Utilities.Utils.FormatVndMoney(History.Discount);
            var totalFee = History.TransportFee + History.WaitingFee + History.AdditionFee - History.Discount;
            if (totalFee < 0)
            {
                totalFee = 0;
            }

            var total = Core.Utilities.Utils.FormatVndMoney(totalFee);
            await FeePopup.Show(wayPointsFee, isWaitingFee, isAdditionFee, isDiscount, total);
        }

        /// <summary>
        /// Fills the contract link format with the admin value, the current time in milliseconds,
        /// the book code and the user note, as format arguments in that order, then opens it in a
        /// web view.
        /// </summary>
        private void ShowElectContract()
        {
            var webViewPageParams = new WebViewPageParams
            {
                Title = Strings.PassengerElectronicContact,
                Header = Strings.PassengerElectronicContact,
                WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink,
                    SessionStore.Net.Admin,
                    DateTimeExtender.CurrentMillis(System.DateTime.Now),
                    History.BookCode, History.UserNote)
            };

            PageMap.Next(new WebViewPage(webViewPageParams));
        }

        /// <summary>
        /// Does nothing when the invoice code is null, empty or equal to Strings.Empty. Otherwise
        /// it opens the configured tax bill search page; the code itself is not part of the URL.
        /// </summary>
        private void SearchBill()
        {
            if (string.IsNullOrEmpty(History.EInvoiceInfo) || History.EInvoiceInfo.Equals(Strings.Empty))
            {
                return;
            }

            var webViewPageParams = new WebViewPageParams()
            {
                Title = Strings.BillVatTitle,
                Header = Strings.BillVatTitle,
                WebUrl = ConfigParam.GetTaxBillConfig().SearchLink,
            };
            PageMap.Next(new WebViewPage(webViewPageParams));
        }

        /// <summary>
        /// Opens the route replay only when a tracking log exists and neither end position reports
        /// IsOrigin. Otherwise it shows an info toast.
        /// </summary>
        private void OnViewRoute()
        {
            var fromPosition = new Position(History.FromLatCoordinate, History.FromLongCoordinate);
            var toPosition = new Position(History.ToLatCoordinate, History.ToLongCoordinate);
            if (!string.IsNullOrEmpty(History.TrackingLog) &&
                !fromPosition.IsOrigin() && !toPosition.IsOrigin())
            {
                PageMap.Next(new RouteTripDetail(new TrackingLogModel(fromPosition, toPosition,
                    History.TrackingLog)));
                return;
            }

            Core.Dialog.Toast.Show(Strings.RouteTripDetailInfo);
        }

        /// <summary>
        /// Same invoice code guard as SearchBill. The toast shows only after the clipboard write
        /// has completed.
        /// </summary>
        private async void CopyBillCode()
        {
            if (string.IsNullOrEmpty(History.EInvoiceInfo) || History.EInvoiceInfo.Equals(Strings.Empty))
            {
                return;
            }

            await Xamarin.Essentials.Clipboard.SetTextAsync(History.EInvoiceInfo);
            Core.Dialog.Toast.Show(Strings.CopyToClipboard);
        }
    }
}
