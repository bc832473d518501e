/*
 * JSON shape of DASHBOARD; a missing sliderTime keeps 5, and missing flags stay false.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class DashboardConfig
    {
        [JsonProperty("sliderTime")]
        public int SliderTime { get; set; } = 5;
        [JsonProperty("isOutRegion")]
        public bool IsOutRegion { get; set; }
        [JsonProperty("isHotline")]
        public bool IsHotline { get; set; }
    }
}
