/*
 * JSON shape of CONFIRM_PICKUP; IsMultiplePoint stays false when absent.
 */
using Shared.Core.Extender;
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class ConfirmPickupConfig
    {
        [JsonProperty("IsMultiplePoint")]
        public bool IsMultiplePoint { get; set; }
    }
}
