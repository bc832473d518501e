/*
 * Has the same request and response fields as CustCardGiftMoney under different class names. The
 * controller is built on BaseController instead of HttpJsonAction. The JsonProperty strings fix
 * the wire format, so keep them unchanged when editing.
 */
using System;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.Gift
{
    public class PayCardToGiftCustController : BaseController<PayCardToGiftCustRequest, PayCardToGiftCustResponse>
    {
        
    }

    public class PayCardToGiftCustRequest:AppRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        /// <summary>
        /// Amount is a plain int, so fractional values can't be represented.
        /// </summary>
        [JsonProperty("Amount")]
        public Int32 Amount { get; set; }
        [JsonProperty("DestinateMobile")]
        public string DestinateMobile { get; set; }
        [JsonProperty("DestinateSerial")]
        public string DestinateSerial { get; set; }
        [JsonProperty("Note")]
        public string Note { get; set; }
    }

    public class PayCardToGiftCustResponse
    {
        [JsonProperty("Success")]
        public bool Success { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
