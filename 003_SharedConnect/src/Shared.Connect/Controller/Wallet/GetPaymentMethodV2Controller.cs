/*
 * Describes a payment method call that sends only a phone number and reuses
 * GetPaymentMethodResponse. It is built on BaseController instead of HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Wallet
{
    public class GetPaymentMethodV2Controller : BaseController<GetPaymentMethodV2Request, GetPaymentMethodResponse>
    {

    }

    #region Request
    public class GetPaymentMethodV2Request
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }
    }
    #endregion    
}
