/*
 * Declares a paged request for card details and a controller that binds it to HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.BaseRequest;

namespace Shared.Connect.Controller.Card {
    public class CustGetCardDetailV4Controller : HttpJsonAction<CustGetCardDetailV4Request, CustGetCardDetailV4Response> {

    }

    public class CustGetCardDetailV4Request : AppRequest {
        [JsonProperty("Serial")]
        public string Serial { get; set; }
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
        /// <summary>
        /// With these defaults, a caller who sets only Serial and Mobile asks for page 1 with 10
        /// items.
        /// </summary>
        [JsonProperty("Page")]
        public int Page { get; set; } = 1;
        [JsonProperty("PageSize")]
        public int PageSize { get; set; } = 10;
        /// <summary>
        /// Filled from OsTypeUtils.DeviceOsType each time a request object is constructed, so
        /// callers need not set it.
        /// </summary>
        [JsonProperty("OsType")]
        public OsType OsType { get; set; } = OsTypeUtils.DeviceOsType;
    }
}
