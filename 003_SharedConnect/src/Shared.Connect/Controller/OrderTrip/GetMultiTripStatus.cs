/*
 * Request side of a batch trip status lookup: the caller's mobile, password and current position,
 * plus a list of trips to query. An empty controller binds it to its response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

using Shared.Connect.Constant;
using Shared.Connect.Model;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.OrderTrip
{
    public class GetMultiTripStatusController : HttpJsonAction<GetMultiTripStatusRequest, GetMultiTripStatusResponse>
    {
    }

    public class GetMultiTripStatusRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("Password")]
        public string Password { get; set; }      
        [JsonProperty("Lat")]
        public double Lat { get; set; }
        [JsonProperty("Lng")]
        public double Lng { get; set; }


        /// <summary>
        /// Left null if the JSON has no Trips key.
        /// </summary>
        [JsonProperty("Trips")]
        public List<GetMultiTripRequestItem> Trips { get; set; }
    }
}
