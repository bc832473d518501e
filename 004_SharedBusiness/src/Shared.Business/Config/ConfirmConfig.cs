/*
 * JSON shape of the CONFIRM_TAXI section, read through ConfigParam.GetConfirmConfig. The
 * camel-case names in JsonProperty must match the stored JSON, and absent fields stay false or 0.
 */
using Shared.Core.Extender;
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class ConfirmConfig
    {
        [JsonProperty("isDistance")]
        public bool IsDistance { get; set; }
        [JsonProperty("isWallet")]
        public bool IsWallet { get; set; }
        [JsonProperty("isOtherBook")]
        public bool IsOtherBook { get; set; }
        [JsonProperty("otherDistance")]
        public int OtherDistance { get; set; }
        [JsonProperty("isCheckOffTime")]
        public bool IsCheckOffTime { get; set; }
        [JsonProperty("isFixPrice")]
        public bool IsFixPrice { get; set; }
    }
}
