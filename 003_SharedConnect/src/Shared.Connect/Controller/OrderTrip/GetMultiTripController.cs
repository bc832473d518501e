/*
 * Declares the models for reading the state of several trips at once: a request item holding a
 * BookId, and a reply listing per-trip items plus its own Lat/Lng pair. Each item nests a driver
 * info object and a vehicle info object. GetMultiTripStatusResponse is also the response type of
 * UpdateMultiTripStatusController, so changes to it affect that call too.
 */
using Shared.Connect.Constant;
using Shared.Connect.Model;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.Account;

namespace Shared.Connect.Controller.OrderTrip {
    public class GetMultiTripRequestItem {
        [JsonProperty("BookId")]
        public string BookId { get; set; }
    }

    public class GetMultiTripStatusResponse {
        [JsonProperty("Trips")]
        public List<GetMultiTripResponseItem> Trips { get; set; }
        [JsonProperty("Lat")]
        public double Lat { get; set; }
        [JsonProperty("Lng")]
        public double Lng { get; set; }
    }
    public class GetMultiTripResponseItem {
        [JsonProperty("BookId")]
        public string BookId { get; set; }
        [JsonProperty("OrderCode")]
        public string OrderCode { get; set; }
        /// <summary>
        /// The property is named OrderStatus but the JSON key is OrderState, the same key
        /// UpdateMultiTripStatusItem uses. When tracing the wire format, search by the key.
        /// </summary>
        [JsonProperty("OrderState")]
        public OrderStatus OrderStatus { get; set; }
        [JsonProperty("OrderStatusText")]
        public string OrderStatusText { get; set; }
        [JsonProperty("OrderGroupStatus")]
        public OrderGroupStatus OrderGroupStatus { get; set; }
        [JsonProperty("DriverInfo")]
        public GetMultiTripResponseItemDriverInfo DriverInfo { get; set; }
        [JsonProperty("VehicleInfo")]
        public GetMultiTripResponseItemVehicleInfo VehicleInfo { get; set; }
        /// <summary>
        /// Item coordinates are float, while the outer Lat/Lng are double. A float keeps about
        /// seven significant digits, so 105.852341 reads back as roughly 105.85234.
        /// </summary>
        [JsonProperty("Lat")]
        public float Lat { get; set; }
        [JsonProperty("Lng")]
        public float Lng { get; set; }
    }

    public class GetMultiTripResponseItemDriverInfo {
        [JsonProperty("DriverName")]
        public string DriverName { get; set; }
        [JsonProperty("DriverMobile")]
        public string DriverMobile { get; set; }
        [JsonProperty("Rating")]
        public float Rating { get; set; }
        [JsonProperty("DriverCode")]
        public string DriverCode { get; set; }
        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }
    }
    public class GetMultiTripResponseItemVehicleInfo {
        [JsonProperty("VehiclePlate")]
        public string VehiclePlate { get; set; }
        [JsonProperty("PrivateCode")]
        public string PrivateCode { get; set; }
        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }
        [JsonProperty("SCarType")]
        public int SCarType { get; set; }
        [JsonProperty("VehicleType")]
        public string VehicleType { get; set; }
        /// <summary>
        /// The JSON key VehicleName maps to the property VehicleTypeName. Changing one side without
        /// the other stops this field from being filled.
        /// </summary>
        [JsonProperty("VehicleName")]
        public string VehicleTypeName { get; set; }
        [JsonProperty("Color")]
        public string Color { get; set; }
        /// <summary>
        /// Seat is a byte, so only 0 to 255 fits. A larger JSON number can't be read into it.
        /// </summary>
        [JsonProperty("Seat")]
        public byte Seat { get; set; }
    }
}
