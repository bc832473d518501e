namespace Shared.Business.Config
{
    using Newtonsoft.Json;

    public class TrackingConfig
    {
        [JsonProperty("IsUse")]
        public bool IsUse { get; set; }

        /// <summary>
        /// Khoảng cách di chuyển (tính theo mét)
        /// </summary>
        [JsonProperty("DistanceInterval")]
        public int DistanceInterval { get; set; }

        /// <summary>
        /// Khoảng thời gian (tính theo giây)
        /// </summary>
        [JsonProperty("TimeInterval")]
        public int TimeInterval { get; set; }
    }
}
