/*
 * Models changing the state of several trips in one request, sent with Mobile and Password. Each
 * UpdateMultiTripStatusItem gives a BookId, a new OrderState and a Comment. The controller's reply
 * type is GetMultiTripStatusResponse from GetMultiTripController.cs.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using Shared.Connect.Controller.Account;

namespace Shared.Connect.Controller.OrderTrip {

    public class UpdateMultiTripStatusController : HttpJsonAction<UpdateMultiTripStatusRequest, GetMultiTripStatusResponse> {

    }

    public class UpdateMultiTripStatusRequest {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        [JsonProperty("Password")]
        public string Password { get; set; }
        [JsonProperty("Trips")]
        public List<UpdateMultiTripStatusItem> Trips { get; set; }
    }

    public class UpdateMultiTripStatusItem {
        [JsonProperty("BookId")]
        public string BookId { get; set; }
        [JsonProperty("OrderState")]
        public OrderStatus OrderState { get; set; }
        [JsonProperty("Comment")]
        public string Comment { get; set; }
    }

    public class UpdateMultiTripStatusResponse {
        [JsonProperty("Trips")]
        public List<UpdatedOrderTripsByMobileItem> Trips { get; set; }
    }

    public class UpdatedOrderTripsByMobileItem {
        /// <summary>
        /// BookId is a Guid here but a string in the other trip models, so this JSON value must
        /// parse as a GUID or reading the reply fails.
        /// </summary>
        [JsonProperty("BookId")]
        public Guid BookId { get; set; }
        [JsonProperty("OrderState")]
        public OrderStatus OrderState { get; set; }
        [JsonProperty("Comment")]
        public string Comment { get; set; }
    }
}
