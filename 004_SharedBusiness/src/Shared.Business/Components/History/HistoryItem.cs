/*
 * Turns one booking-history record into a flat, display-ready row for the history list. Each
 * constructor runs once per record and copies or formats the fields it needs. Each constructor
 * also keeps a reference to its own source type, so one of HistoryParserOrder or HistoryParser is
 * set and the other stays null. Only IsExpanded raises change notifications, so it is the one
 * value that bindings follow after construction.
 */
using Shared.Business.Config;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Http.ApiHistory;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    public partial class HistoryItem : BindableBase
    {
        #region Properties

        private bool _isExpanded;

        /// <summary>
        /// Expression-bodied, so every access calls ConfigParam.GetBookingPageConfig() again
        /// instead of reusing a stored value.
        /// </summary>
        public static BookingPageConfig BookingPageConfig => ConfigParam.GetBookingPageConfig();

        public HistoryParserOrder HistoryParserOrder { get; set; }
        public HistoryParser HistoryParser { get; set;}

        public string TimeDisplay { get; set; }

        public string ServiceType { get; set; }

        public string StatusStr { get; set; }

        public string FromAddress { get; set; }

        public string ToAddress { get; set; }

        public string ToAddress2 { get; set; }

        public string TimeGroup { get; set; }

        public string ImageVehicleType { get; set; }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            // SetProperty stores the value and notifies bindings, so toggling expand or collapse
            // redraws the row.
            set { SetProperty(ref _isExpanded, value); }
        }

        public int MainAccountFee { get; set; }

        public int TotalFee { get; set; }

        public int PromotionAccountFee { get; set; }

        public bool IsStatusSuccess { get; set; }

        public string PaymentMethodStr { get; set; }

        #endregion

        #region ctor

        public HistoryItem(HistoryParserOrder history)
        {
            HistoryParserOrder = history;
            var dateTime = history.BookTime.Second2DateTime();
            TimeDisplay = dateTime.ToString("HH:mm ");
            TimeGroup = dateTime.ToString("dd/MM/yyyy");

            FromAddress = history.FromAddress?.FormattedAddress;
            // A missing or empty destination shows the localized placeholder instead of a blank
            // line.
            ToAddress = string.IsNullOrEmpty(history.ToAddress?.FormattedAddress)
                ? Strings.HistoryAddressNotDefine
                : history.ToAddress.FormattedAddress;

            // A second stop is shown only when it exists and IsOrigin() is false; otherwise
            // ToAddress2 becomes an empty string, not null.
            if (history.ToAddress2 != null && !history.ToAddress2.IsOrigin())
            {
                ToAddress2 = string.IsNullOrEmpty(history.ToAddress2?.FormattedAddress)
                ? Strings.HistoryAddressNotDefine
                : history.ToAddress2.FormattedAddress;
            }
            else
            {
                ToAddress2 = string.Empty;
            }
            //status
            IsStatusSuccess = history.Status == HistoryStatus.Success;
            // HistoryUtils returns the status text and its colour together as a tuple, and it is
            // given both the status and the trip record.
            var statusTuple = HistoryUtils.ConvertStatusToViewModel(history.Status, history.HistoryOrderTrip);
            StatusStr = statusTuple.Item1;
            TextColorState = statusTuple.Item2;

            // Orders with trip details show the trip's service name; otherwise the label comes
            // from the Vi/En car type pair via Strings.GetDefaultString.
            ServiceType = history.HistoryOrderTrip != null
                ? history.HistoryOrderTrip.ServiceName
                : Strings.GetDefaultString(history.CarTypeVi, history.CarTypeEn);

            ImageVehicleType = HistoryUtils.GetIconByHistory(history.CarTypeId);

            MainAccountFee = history.MainAccountFee;
            PromotionAccountFee = history.PromotionAccountFee;
            // TotalFee is computed by HistoryUtils from the whole record rather than copied,
            // unlike the two account fees above.
            TotalFee = HistoryUtils.GetHistoryTotalMoney(history);

            PaymentMethodStr = history.PaymentMethodName;

            // The vehicle icon gets the primary colour only when the booking page config enables
            // tinting; otherwise it is transparent.
            VehicleTintColor = BookingPageConfig.IsVehicleTintColor ? Colors.Primary : Color.Transparent;
        }

        public HistoryItem(HistoryParser history)
        {
            HistoryParser = history;
            var dateTime = history.BookTime.Second2DateTime();
            TimeDisplay = dateTime.ToString("HH:mm");
            TimeGroup = dateTime.ToString("dd/MM/yyyy");

            FromAddress = history.FromAddress;
            ToAddress = string.IsNullOrEmpty(history.ToAddress)
            ? Strings.HistoryAddressNotDefine
            : history.ToAddress;

            // Status arrives as a byte here: only an exact Success value maps to the Success
            // entry, and every other value, including unknown ones, falls back to the Failed
            // entry.
            var statusTuple = history.Status == (byte)HistoryStatus.Success
                ? HistoryUtils.DictBookStatus[HistoryStatus.Success]
                : HistoryUtils.DictBookStatus[HistoryStatus.Failed];
            StatusStr = statusTuple.Item1;
            TextColorState = statusTuple.Item2;

            // This constructor sets no fee or payment fields, so they stay 0 or null for rows
            // built from HistoryParser.
            ServiceType = Strings.GetDefaultString(history.CarTypeVi, history.CarTypeEn);
            ImageVehicleType = HistoryUtils.GetIconByHistory(history.CarTypeId);
        }

        #endregion
    }

}
