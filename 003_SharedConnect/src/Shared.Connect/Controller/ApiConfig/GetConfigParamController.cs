/*
 * Defines a single-key configuration lookup. The request carries a phone number, a company id and
 * one KeyConfig. The response returns one key, its value as a string, and a DataType saying how to
 * read that string. GetConfigParamController binds these to BaseController, and
 * GetConfigParamV2Controller reuses the same two types.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.ApiConfig;
using System;
using System.Security.Cryptography;

namespace Shared.Connect.Controller.ApiConfig
{
    public class GetConfigParamController : BaseController<GetConfigParamRequest, GetConfigParamResponse>
    {
    }
    public class GetConfigParamRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("KeyConfig")]
        public string KeyConfig { get; set; }
    }

    public class GetConfigParamResponse
    {
        [JsonProperty("Key")]
        public string Key { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonProperty("ValueType")]
        public DataType ValueType { get; set; }
    }
}
