/*
 * Describes the call that asks, by phone number, whether booking for another person is enabled and
 * whether it is editable.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller
{
    public class GetUserBookForOtherConfigController : HttpJsonAction<GetUserBookForOtherRequest, GetUserBookForOtherResponse>
    {

    }

    #region Request
    public class GetUserBookForOtherRequest
    {
        [JsonProperty("Phonenumber")]
        public string Phonenumber { get; set; }
    }
    #endregion

    #region Response
    public class GetUserBookForOtherResponse
    {
        [JsonProperty("IsBookForOtherEnable")]
        public bool IsBookForOtherEnable { get; set; }

        /// <summary>
        /// Defaults to true. When the JSON omits this key, Newtonsoft leaves it true, while a
        /// missing IsBookForOtherEnable reads as false.
        /// </summary>
        [JsonProperty("IsBookForOtherEditable")]
        public bool IsBookForOtherEditable { get; set; } = true;     
    }
    #endregion
}
