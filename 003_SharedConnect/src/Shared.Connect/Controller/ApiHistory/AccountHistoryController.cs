/*
 * Holds the data shapes for one trip-history entry. HistoryParserOrder is the order record, and
 * HistoryOrderTrip is a nested goods block under its HistoryOrderTrip key. Neither type has
 * behaviour: Json.NET fills them key by key and leaves defaults (null, 0, false) for any key the
 * server omits. Several C# names differ from their JSON keys, so search by key string when
 * matching server payloads.
 */
using Newtonsoft.Json;
using Shared.Connect.Http;
using Shared.Connect.Http.ApiHistory;
using Shared.Connect.Model;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account;

namespace Shared.Connect.Controller.ApiHistory
{
    public class HistoryParserOrder
    {

        [JsonProperty("BookCode")]
        public string BookCode { set; get; }

        [JsonProperty("CompanyId")]
        public int CompanyId { set; get; }

        [JsonProperty("CompanyName")]
        public string CompanyName { set; get; }

        [JsonProperty("CarTypeId")]
        public int CarTypeId { set; get; }

        [JsonProperty("CarTypeVi")]
        public string CarTypeVi { set; get; }

        [JsonProperty("CarTypeEn")]
        public string CarTypeEn { set; get; }
        /// <summary>
        /// Thời gian tạo order.
        /// </summary>
        [JsonProperty("CreatedTime")]
        public long CreatedTime { set; get; }

        /// <summary>
        /// BookTime, like CreatedTime, is a raw long, and the class does no time conversion.
        /// </summary>
        [JsonProperty("BookTime")]
        public long BookTime { set; get; }

        [JsonProperty("FromAddress")]
        public AddressInfo FromAddress { set; get; }

        [JsonProperty("ToAddress")]
        public AddressInfo ToAddress { set; get; }
        /// <summary>
        /// ToAddress2 uses the same AddressInfo type as ToAddress and is null when its key is
        /// absent.
        /// </summary>
        [JsonProperty("ToAddress2")]
        public AddressInfo ToAddress2 { set; get; }
        [JsonProperty("UserNote")]
        public string UserNote { set; get; }
        [JsonProperty("PromoCode")]
        public string PromoCode { set; get; }
        /// <summary>
        /// BookType is a raw byte rather than an enum, so any value from 0 to 255 passes through
        /// unchecked.
        /// </summary>
        [JsonProperty("BookType")]
        public byte BookType { set; get; }
        /// <summary>
        /// Status is the HistoryStatus enum, while the nested trip's OrderStatus uses a different
        /// enum from the OrderTrip namespace.
        /// </summary>
        [JsonProperty("Status")]
        public HistoryStatus Status { get; set; }
        [JsonProperty("NameDrive")]
        public string NameDrive { get; set; }
        [JsonProperty("Plate")]
        public string Plate { get; set; }
        [JsonProperty("CarNo")]
        public string CarNo { get; set; }
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }
        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }
        /// <summary>
        /// Tiền taxi
        /// </summary>
        [JsonProperty("TransportFee")]
        public int TransportFee { get; set; }
        /// <summary>
        /// The money fields here are ints, so amounts carry no fractional part.
        /// </summary>
        [JsonProperty("WaitingFee")]
        public int WaitingFee { get; set; }

        [JsonProperty("AdditionFee")]
        public int AdditionFee { get; set; }
        [JsonProperty("MainAccountFee")]
        public int MainAccountFee { get; set; }
        [JsonProperty("PromotionAccountFee")]
        public int PromotionAccountFee { get; set; }
        [JsonProperty("Discount")]
        public int Discount { get; set; }

        [JsonProperty("TrackingLog")]
        public string TrackingLog { get; set; }
        /// <summary>
        /// HavingGuestKm is a float and TotalSecond an int. Distance, further down, is a separate
        /// int key at this level and appears again inside HistoryOrderTrip.
        /// </summary>
        [JsonProperty("HavingGuestKm")]
        public float HavingGuestKm { get; set; }
        [JsonProperty("TotalSecond")]
        public int TotalSecond { get; set; }
        [JsonProperty("IsShareBooking")]
        public bool IsShareBooking { get; set; }

        [JsonProperty("EInvoiceInfo")]
        public string EInvoiceInfo { get; set; }

        [JsonProperty("VehicleImage")]
        public string VehicleImage { get; set; }
        [JsonProperty("VehicleColor")]
        public string VehicleColor { get; set; }

        [JsonProperty("VehicleName")]
        public string VehicleName { get; set; }

        [JsonProperty("SeatNumber")]
        public int SeatNumber { get; set; }

        [JsonProperty("Rating")]
        public float Rating { get; set; }

        [JsonProperty("AvatarLink")]
        public string AvatarLink { get; set; }
        [JsonProperty("Distance")]
        public int Distance { get; set; }

        /// <summary>
        /// Null when the key is absent, so check it before reading goods fields.
        /// </summary>
        [JsonProperty("HistoryOrderTrip")]
        public HistoryOrderTrip HistoryOrderTrip { get; set; }

        [JsonProperty("IsEnableRate")]
        public bool IsEnableRate { get; set; }

        /// <summary>
        /// The same PaymentMethodName key also appears inside HistoryOrderTrip, and the two values
        /// are read independently.
        /// </summary>
        [JsonProperty("PaymentMethodName")]
        public string PaymentMethodName { get; set; }
    }

    public class HistoryOrderTrip
    {
        /// <summary>
        /// GoodsPrice, RecvFullName, RecvPhone and ServiceFee are read from the keys Price, ToName,
        /// ToPhone and ServiceValue.
        /// </summary>
        [JsonProperty("Price")]
        public int GoodsPrice { get; set; }

        [JsonProperty("ToName")]
        public string RecvFullName { get; set; }

        [JsonProperty("ToPhone")]
        public string RecvPhone { get; set; }

        [JsonProperty("GoodsTypeId")]
        public int GoodsTypeId { get; set; }
        [JsonProperty("WeightId")]
        public int WeightId { get; set; }

        [JsonProperty("GoodsNote")]
        public string GoodsNote { get; set; }

        /// <summary>
        /// DebtMoney and DebtMoneyFee are separate int keys, and this class neither adds nor
        /// compares them.
        /// </summary>
        [JsonProperty("DebtMoney")]
        public int DebtMoney { get; set; }
        [JsonProperty("PaymentMethod")]
        public int PaymentMethod { get; set; }
        [JsonProperty("PaymentMethodName")]
        public string PaymentMethodName { get; set; }
        [JsonProperty("WeightName")]
        public string WeightName { get; set; }
        [JsonProperty("GoodsTypeName")]
        public string GoodsTypeName { get; set; }

        [JsonProperty("ApartmentNumber")]
        public string ApartmentNumber { get; set; }

        [JsonProperty("ServiceId")]
        public int ServiceId { get; set; }

        [JsonProperty("ServiceName")]
        public string ServiceName { get; set; }

        [JsonProperty("ServiceValue")]
        public int ServiceFee { get; set; }

        [JsonProperty("DebtMoneyFee")]
        public int DebtMoneyFee { get; set; }

        /// <summary>
        /// Uses the same OrderStatus type as TrackingLocationResponse.
        /// </summary>
        [JsonProperty("OrderStatus")]
        public Controller.OrderTrip.OrderStatus OrderStatus { get; set; }

        [JsonProperty("ReturnGoodsFee")]
        public int ReturnGoodsFee { get; set; }

        [JsonProperty("ShippingMark")]
        public string ShippingMark { get; set; }
        [JsonProperty("Distance")]
        public int Distance { get; set; }
        /// <summary>
        /// WeightValue is a double alongside the integer WeightId. Both are read as sent and not
        /// reconciled here.
        /// </summary>
        [JsonProperty("WeightValue")]
        public double WeightValue { get; set; }
    }
}
