/*
 * Adds TipMoney to the V3 feedback request and binds it, with the unchanged V3 response, through
 * BaseController instead of HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller
{
    public class DriverFeedbackV4Controller : BaseController<DriverFeedbackV4Request, BookingFeedbackV3Response>
    {
        
    }

    public class DriverFeedbackV4Request : BookingFeedbackV3Request
    {   
        [JsonProperty("TipMoney")]
        public double TipMoney { set; get; }
    }

    
}
