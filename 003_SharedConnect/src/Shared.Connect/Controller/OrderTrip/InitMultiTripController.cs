/*
 * Defines the request that starts several trips in one call, and its reply. InitMultiTripRequest
 * carries credentials, a list of InitMultiTripItem and a list of plates. Each item bundles booking
 * data, addresses, vehicle and company filters, per-car-type prices in MultiVehicleWithPrice and,
 * for goods orders, a NewOrderTrip. The reply lists InitMultiTripBookStateItem entries keyed by
 * BookId, with the same status fields as GetMultiTripResponseItem.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Model;
using Shared.Core.Model;

namespace Shared.Connect.Controller.OrderTrip {
    public class InitMultiTripController : HttpJsonAction<InitMultiTripRequest, InitMultiTripResponse> {

    }
    public class InitMultiTripRequest {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("Password")]
        public string Password { get; set; }
        [JsonProperty("Trips")]
        public List<InitMultiTripItem> Trips { get; set; }
        /// <summary>
        /// This is serialized as Plates, not VehiclePlates. Each trip's own list of denied vehicles
        /// is InitMultiTripItem.VehiclesDeny.
        /// </summary>
        [JsonProperty("Plates")]
        public List<string> VehiclePlates { get; set; }
    }
    public class InitMultiTripItem {
        [JsonProperty("BookId")]
        public string BookId { get; set; }
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
        /// <summary>
        /// The property CaughtTime maps to the JSON key CatchedTime. It is a double, not a
        /// DateTime, so no date parsing happens here.
        /// </summary>
        [JsonProperty("CatchedTime")]
        public double CaughtTime { get; set; }
        [JsonProperty("FromAddress")]
        public AddressInfo FromAddress { get; set; }
        [JsonProperty("ToAddress")]
        public AddressInfo ToAddress { get; set; }
        [JsonProperty("CurrentLatLng")]
        public LatLng CurrentLatLng { get; set; }
        /// <summary>
        /// CountCar, BookType, Priority and SearchType are bytes limited to 0 to 255. What each
        /// value means is decided outside these models.
        /// </summary>
        [JsonProperty("CountCar")]
        public byte CountCar { get; set; }
        [JsonProperty("CarType")]
        public int CarType { get; set; }
        [JsonProperty("BookType")]
        public byte BookType { get; set; }
        [JsonProperty("Priority")]
        public byte Priority { get; set; }
        [JsonProperty("IsReceivedCall")]
        public bool IsReceivedCall { get; set; }
        [JsonProperty("Comment")]
        public string Comment { get; set; }
        [JsonProperty("SaleOffCode")]
        public string SaleOffCode { get; set; }
        /// <summary>
        /// None of the lists has an initializer, so VehiclesDeny, CompanyIdsFavorite,
        /// CompanyIdsDeny and TripPrices are null, not empty, when their keys are absent. Readers
        /// must handle null.
        /// </summary>
        [JsonProperty("VehiclesDeny")]
        public List<string> VehiclesDeny { get; set; }
        [JsonProperty("RouteId")]
        public int RouteId { get; set; }
        [JsonProperty("SearchType")]
        public byte SearchType { get; set; }
        [JsonProperty("CompanyIdsFavorite")]
        public List<int> CompanyIdsFavorite { get; set; }
        [JsonProperty("CompanyIdsDeny")]
        public List<int> CompanyIdsDeny { get; set; }
        [JsonProperty("OldBookId")]
        public string OldBookId { get; set; }
        [JsonProperty("Distance")]
        public float Distance { get; set; }
        [JsonProperty("BookTripType")]
        public BookTripType BookTripType { get; set; }

        /// <summary>
        /// Carries prices for several car types with the trip. Each MultiVehicleWithPrice pairs a
        /// CarType with a Price, a PriceType and a DriverPrice.
        /// </summary>
        [JsonProperty("TripPrices")]
        public List<MultiVehicleWithPrice> TripPrices { get; set; }
        [JsonProperty("OtherAddress")]
        public AddressInfo OtherAddress { get; set; }
        /// <summary>
        /// Nothing here links IsOrderTrip to OrderTrip: OrderTrip stays null whenever its key is
        /// absent, whatever the flag says.
        /// </summary>
        [JsonProperty("IsOrderTrip")]
        public bool IsOrderTrip { get; set; }
        [JsonProperty("OrderTrip")]
        public NewOrderTrip OrderTrip { get; set; }
    }
    public class MultiVehicleWithPrice {
        [JsonProperty("CarType")]
        public int CarType { get; set; }
        [JsonProperty("Price")]
        public int Price { get; set; }
        [JsonProperty("PriceType")]
        public byte PriceType { get; set; }
        [JsonProperty("DriverPrice")]
        public int DriverPrice { get; set; }
    }
    /// <summary>
    /// Holds goods delivery details. Ids are sent next to their names (GoodsTypeId/GoodsTypeName,
    /// WeightId/WeightName, PaymentMethod/PaymentMethodName, ServiceId/ServiceName), and this model
    /// does not keep each pair consistent.
    /// </summary>
    public class NewOrderTrip {
        [JsonProperty("GoodsPrice")]
        public int GoodsPrice { get; set; }
        [JsonProperty("ToName")]
        public string ToName { get; set; }
        [JsonProperty("ToPhone")]
        public string ToPhone { get; set; }
        [JsonProperty("GoodsTypeId")]
        public int GoodsTypeId { get; set; }
        [JsonProperty("WeightId")]
        public int WeightId { get; set; }
        [JsonProperty("GoodsNote")]
        public string GoodsNote { get; set; }
        [JsonProperty("PaymentGroupType")]
        public int PaymentGroupType { get; set; }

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
        public int ServiceValue { get; set; }
        [JsonProperty("DebtMoneyFee")]
        public int DebtMoneyFee { get; set; }
        /// <summary>
        /// WeightValue is a double, while the money fields in this class are ints.
        /// </summary>
        [JsonProperty("WeightValue")]
        public double WeightValue { get; set; }

        [JsonProperty("OrderOption")]
        public string OrderOption { get; set; }
    }
    /// <summary>
    /// The property Trips maps to the JSON key BookState, and stays null if that key is missing.
    /// </summary>
    public class InitMultiTripResponse {
        [JsonProperty("BookState")]
        public List<InitMultiTripBookStateItem> Trips { get; set; }
    }

    /// <summary>
    /// The result for one trip. BookId identifies the trip, Msg carries its text, and the status
    /// fields match those in GetMultiTripResponseItem.
    /// </summary>
    public class InitMultiTripBookStateItem {
        [JsonProperty("BookId")]
        public string BookId { get; set; }
        [JsonProperty("Msg")]
        public string Msg { get; set; }
        [JsonProperty("OrderStatus")]
        public OrderStatus OrderStatus { get; set; }
        [JsonProperty("OrderCode")]
        public string OrderCode { get; set; }
        [JsonProperty("OrderStatusText")]
        public string OrderStatusText { get; set; }
        [JsonProperty("OrderGroupStatus")]
        public OrderGroupStatus OrderGroupStatus { get; set; }
    }
}
