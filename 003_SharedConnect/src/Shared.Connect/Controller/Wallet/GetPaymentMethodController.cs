/*
 * Describes the call that lists the payment methods offered for a phone number, company and config
 * key. Each PaymentTypesItem pairs a PaymentAppId with a display name and a description.
 * GetPaymentMethodResponse is also the response type of the V2 and V3 calls, so changing it
 * changes all three.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using System.Collections.Generic;

namespace Shared.Connect.Controller.Wallet
{
    public class GetPaymentMethodController : HttpJsonAction<GetPaymentMethodRequest, GetPaymentMethodResponse>
    {

    }

    #region Request
    public class GetPaymentMethodRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("KeyConfig")]
        public string KeyConfig { get; set; }
    }
    #endregion

    #region Response
    public class GetPaymentMethodResponse
    {
        [JsonProperty("PaymentTypes")]
        public List<PaymentTypesItem> PaymentTypes { get; set; }
    }

    public class PaymentTypesItem
    {
        [JsonProperty("PaymentType")]
        public PaymentAppId PaymentType { get; set; }

        [JsonProperty("PaymentName")]
        public string PaymentName { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }
    }
    #endregion
}
