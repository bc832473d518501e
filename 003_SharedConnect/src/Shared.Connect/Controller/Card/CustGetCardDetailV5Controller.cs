/*
 * Requests card detail by serial and mobile number on top of the credentialed company request, and
 * reuses the V4 detail response type.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.Card
{
    public class CustGetCardDetailV5Controller : BaseController<CustGetCardDetailV5Request, CustGetCardDetailV4Response>
    {
    }

    public class CustGetCardDetailV5Request : AppRequest
    {
        [JsonProperty("Serial")]
        public string Serial { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// Defaults to OsTypeUtils.DeviceOsType, which is read when the request object is
        /// constructed, so callers need not set it.
        /// </summary>
        [JsonProperty("OsType")]
        public Constant.OsType OsType { get; set; } = Constant.OsTypeUtils.DeviceOsType;

    }
}
