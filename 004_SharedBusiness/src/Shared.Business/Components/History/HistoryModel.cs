/*
 * Holds the full detail of one history booking, built from either of two API record shapes. The
 * HistoryParser constructor copies flat fields and derives the date, time, status text, colour and
 * destination flag. The HistoryParserOrder constructor unpacks nested address objects, copies
 * distance and the rate flag from the record, and keeps the record itself. Fields a source does
 * not supply keep their defaults: TimeGroup, TimeDisplay and StatusStr are filled only from a
 * HistoryParser.
 */
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Http.ApiHistory;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.History
{
    public partial class HistoryModel
    {
        #region Properties

        public int CartypeId { get; set; }

        public string StatusStr { get; set; }

        /// <summary>
        /// True only when the source has a non-empty destination; ToAddress may hold the
        /// placeholder text instead, so use this flag to decide whether a destination exists.
        /// </summary>
        public bool IsViewAddressTo { get; set; }

        public string TimeGroup { get; set; }

        public string TimeDisplay { get; set; }

        public string CartypeVi { get; set; }

        public string CartypeEn { get; set; }

        public string FromAddress { get; set; }

        public string ToAddress { get; set; }

        /// <summary>
        /// Raw status byte; comparing it with (byte)HistoryStatus.Success selects the success text
        /// and colour.
        /// </summary>
        public byte Status { get; set; }

        public int TransportFee { get; set; }

        public int WaitingFee { get; set; }

        public int AdditionFee { get; set; }

        public int Discount { get; set; }

        public long BookTime { get; set; }

        public string NameDriver { get; set; }

        public string Plate { get; set; }

        public string CarNo { get; set; }

        public string PhoneNumber { get; set; }

        public string ImageLink { get; set; }

        public int TotalSecond { get; set; }

        public int CompanyId { get; set; }

        public string CompanyName { get; set; }

        public string BookCode { get; set; }

        public float FromLatCoordinate { get; set; }

        public float FromLongCoordinate { get; set; }

        public string FromName { get; set; }

        public float ToLatCoordinate { get; set; }

        public float ToLongCoordinate { get; set; }

        public string ToName { get; set; }

        public string UserNote { get; set; }

        public string EInvoiceInfo { get; set; }

        public string TrackingLog { get; set; }

        public string ToAddress2 { get; set; }

        /// <summary>
        /// Coordinates and name of the optional second stop. They are set only from a
        /// HistoryParserOrder whose ToAddress2 exists and is not at the origin; otherwise they stay
        /// 0 and null.
        /// </summary>
        public float Lat2 { get; set; }
        public float Lng2 { get; set; }
        public string Name2 { get; set; }

        /// <summary>
        /// Quãng đường
        /// </summary>
        public int Distance { get; set; }

        /// <summary>
        /// Set only by the HistoryParserOrder constructor; null for models built from
        /// HistoryParser.
        /// </summary>
        public HistoryParserOrder HistoryParserOrder { get; set; }

        /// <summary>
        /// Always true for HistoryParser records; taken from the record for HistoryParserOrder.
        /// </summary>
        public bool IsEnableRate { get; set; }

        #endregion

        #region ctor

        public HistoryModel(HistoryParser history)
        {
            // UiUtils turns the long BookTime into separate date and time strings, so a booking at
            // 14:05 gets TimeDisplay "14:05" and is grouped under its dd/MM/yyyy date.
            TimeGroup = UiUtils.ConvertLongToDate(history.BookTime, "dd/MM/yyyy");
            TimeDisplay = UiUtils.ConvertLongToTime(history.BookTime, "HH:mm");
            // Any status byte other than Success shows as cancelled text here and red colour
            // below.
            StatusStr = history.Status == (byte)HistoryStatus.Success
                ? Strings.StatusSuccessful
                : Strings.StatusCancelled;
            IsViewAddressTo = !string.IsNullOrEmpty(history.ToAddress);
            CartypeVi = history.CarTypeVi;
            CartypeEn = history.CarTypeEn;
            FromAddress = history.FromAddress;
            ToAddress = string.IsNullOrEmpty(history.ToAddress)
                ? Strings.HistoryAddressNotDefine
                : history.ToAddress;
            Status = history.Status;
            TransportFee = history.TransportFee;
            WaitingFee = history.WaitingFee;
            AdditionFee = history.AdditionFee;
            Discount = history.Discount;
            BookTime = history.BookTime;
            TextColorState = history.Status == (byte)HistoryStatus.Success
                ? Colors.Primary
                : Color.Red;
            NameDriver = history.NameDrive;
            Plate = history.Plate;
            CarNo = history.CarNo;
            PhoneNumber = history.PhoneNumber;
            ImageLink = history.ImageLink;
            CartypeId = history.CarTypeId;
            TotalSecond = history.TotalSecond;
            CompanyId = history.CompanyId;
            CompanyName = history.CompanyName;
            BookCode = history.BookCode;
            FromLatCoordinate = history.FromLatCoordinate;
            FromLongCoordinate = history.FromLongCoordinate;
            FromName = history.FromName;
            ToLatCoordinate = history.ToLatCoordinate;
            ToLongCoordinate = history.ToLongCoordinate;
            ToName = history.ToName;
            UserNote = history.UserNote;
            // Null or empty invoice info becomes Strings.Empty, so bindings see that resource
            // instead of null.
            EInvoiceInfo = string.IsNullOrEmpty(history.EInvoiceInfo)
                ? Strings.Empty
                : history.EInvoiceInfo;
            TrackingLog = history.TrackingLog;
            IsEnableRate = true;
        }

        public HistoryModel(HistoryParserOrder history)
        {
            HistoryParserOrder = history;

            // Each nested address is optional; when it is missing, its text, coordinates and name
            // keep their defaults of null and 0.
            if (history.FromAddress is not null)
            {
                FromAddress = history.FromAddress.FormattedAddress;
                FromLatCoordinate = history.FromAddress.Lat;
                FromLongCoordinate = history.FromAddress.Lng;
                FromName = history.FromAddress.Name;
            }
           
            if (history.ToAddress is not null)
            {
                // Unlike the HistoryParser path, a missing ToAddress object leaves ToAddress null
                // and the flag false; only an existing address with empty text gets the
                // placeholder.
                IsViewAddressTo = !string.IsNullOrEmpty(history.ToAddress.FormattedAddress);
                ToAddress = IsViewAddressTo ? history.ToAddress.FormattedAddress : Strings.HistoryAddressNotDefine;
                ToLatCoordinate = history.ToAddress.Lat;
                ToLongCoordinate = history.ToAddress.Lng;
                ToName = history.ToAddress.Name;
            }

            // The second stop counts as absent when IsOrigin() is true, even if the object exists.
            if (history.ToAddress2 != null && !history.ToAddress2.IsOrigin())
            {
                var isViewAddress2 = !string.IsNullOrEmpty(history.ToAddress2.FormattedAddress);
                ToAddress2 = isViewAddress2 ? history.ToAddress2.FormattedAddress : Strings.HistoryAddressNotDefine;
                Lat2 = history.ToAddress2.Lat;
                Lng2 = history.ToAddress2.Lng;
                Name2 = history.ToAddress2.Name;
            }

            CartypeVi = history.CarTypeVi;
            CartypeEn = history.CarTypeEn;
            // Cast down to byte to match the storage used by the other constructor.
            Status = (byte)history.Status;
            TransportFee = history.TransportFee;
            WaitingFee = history.WaitingFee;
            AdditionFee = history.AdditionFee;
            Discount = history.Discount;
            BookTime = history.BookTime;
            NameDriver = history.NameDrive;
            Plate = history.Plate;
            CarNo = history.CarNo;
            PhoneNumber = history.PhoneNumber;
            ImageLink = history.ImageLink;
            CartypeId = history.CarTypeId;
            TotalSecond = history.TotalSecond;
            CompanyId = history.CompanyId;
            CompanyName = history.CompanyName;
            BookCode = history.BookCode;
            UserNote = history.UserNote;
            EInvoiceInfo = string.IsNullOrEmpty(history.EInvoiceInfo)
                ? Strings.Empty
                : history.EInvoiceInfo;
            TrackingLog = history.TrackingLog;
            // Distance is only available from this record type.
            Distance = history.Distance;
            IsEnableRate = history.IsEnableRate;
        }

        #endregion
    }
}
