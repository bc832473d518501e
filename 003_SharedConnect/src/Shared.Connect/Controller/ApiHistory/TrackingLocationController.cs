/*
 * Declares the live-position lookup. TrackingLocationController returns the fixed method name
 * TrackingLocation. The request carries phone, password, BookCode, Plate and ShippingMark, and the
 * response returns a position and an OrderStatus.
 */
using Shared.Connect.ApiCore;
using Newtonsoft.Json;
using Shared.Connect.Constant;

namespace Shared.Connect.Controller.ApiHistory
{
    public class TrackingLocationController : HttpJsonAction<TrackingLocationRequest, TrackingLocationResponse>
	{
        protected override string GetMethodName()
		{
            return "TrackingLocation";
		}
    }

	public class TrackingLocationRequest
	{
		[JsonProperty("PhoneNumber")]
		public string PhoneNumber { get; set; }
		[JsonProperty("Password")]
		public string Password { get; set; }
		
		[JsonProperty("BookCode")]		
		public string BookCode { get; set; }

		[JsonProperty("Plate")]
		public string Plate { get; set; }

        [JsonProperty("ShippingMark")]
		public string ShippingMark { get; set; }
	}

	public class TrackingLocationResponse
	{
        /// <summary>
        /// Lat and Lng are floats, which hold about seven significant digits, so a longitude near
        /// 105 keeps roughly five decimal places.
        /// </summary>
        [JsonProperty("Lat")]
		public float Lat { get; set; }

        [JsonProperty("Lng")]
		public float Lng { get; set; }

        [JsonProperty("OrderStatus")]
		public Controller.OrderTrip.OrderStatus OrderStatus { get; set; }
	}
}
