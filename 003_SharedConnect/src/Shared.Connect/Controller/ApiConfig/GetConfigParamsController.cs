/*
 * Batch form of the configuration lookup. The request sends a list of Keys, and the response is a
 * ListResponse of GetConfigParamsItem, each shaped like GetConfigParamResponse.
 * GetConfigParamsController binds both to AppCryptController.
 */
using System;
using Shared.Connect.Controller.BaseRequest;
using System.Collections.Generic;
using Shared.Connect.ApiCore;
using Newtonsoft.Json;

namespace Shared.Connect.Controller.ApiConfig
{
    public class GetConfigParamsController : AppCryptController<GetConfigParamsRequest, GetConfigParamsResponse>
    {
    }

    public class GetConfigParamsRequest
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        /// <summary>
        /// A null Keys list is written as JSON null, because the attribute sets no null handling.
        /// </summary>
        [JsonProperty("Keys")]
        public List<string> Keys { get; set; }
    }

    public class GetConfigParamsResponse : ListResponse<GetConfigParamsItem>
    {
        
    }

    public class GetConfigParamsItem
    {
        [JsonProperty("Key")]
        public string Key { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        [JsonProperty("ValueType")]
        public Constant.DataType ValueType { get; set; }
    }
}
