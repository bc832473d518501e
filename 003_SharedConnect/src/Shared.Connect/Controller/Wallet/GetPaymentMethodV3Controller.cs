/*
 * Has the same shape as the V2 call: a request with only a phone number, built on BaseController,
 * returning the shared GetPaymentMethodResponse.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Wallet
{
    public class GetPaymentMethodV3Controller : BaseController<GetPaymentMethodV3Request, GetPaymentMethodResponse>
    {

    }

    #region Request
    public class GetPaymentMethodV3Request
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }
    }
    #endregion
}
