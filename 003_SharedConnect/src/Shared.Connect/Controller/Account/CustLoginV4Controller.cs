/*
 * Extends the V3 login contract for use with BaseController instead of HttpJsonAction. The request
 * adds a nested device object, and the response adds nothing, so its JSON matches
 * CustLoginV3Response exactly.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Model;

namespace Shared.Connect.Controller.Account
{
    public class CustLoginV4Controller : BaseController<CustLoginV4Request, CustLoginV4Response>
    {
    }

    public class CustLoginV4Request : CustLoginV3Request
    {
        /// <summary>
        /// Serialized as a nested object under the key DeviceInfo. When the key is absent, the
        /// property stays null.
        /// </summary>
        [JsonProperty("DeviceInfo")]
        public DeviceInformation DeviceInformation { get; set; }
    }

    public class CustLoginV4Response : CustLoginV3Response
    {
    }

    public class DeviceInformation
    {
        [JsonProperty("IMEI")]
        public string Imei { get; set; }

        /// <summary>
        /// DeviceName and DeviceModel travel under the keys Device and Model, so search by those
        /// strings when matching payloads.
        /// </summary>
        [JsonProperty("Device")]
        public string DeviceName { get; set; }

        [JsonProperty("Manufacturer")]
        public string Manufacturer { get; set; }

        [JsonProperty("VersionRelease")]
        public string VersionRelease { get; set; }

        [JsonProperty("NetworkOperatorName")]
        public string NetworkOperatorName { get; set; }

        [JsonProperty("Model")]
        public string DeviceModel { get; set; }
    }
}
