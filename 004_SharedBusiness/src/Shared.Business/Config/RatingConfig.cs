namespace Shared.Business.Config
{
    using Newtonsoft.Json;

    public class RatingConfig
    {
        /// <summary>
        /// Hiển thị tục boa trên popup đánh giá
        /// </summary>
        [JsonProperty("isTip")]
        public bool IsTip { get; set; }

        /// <summary>
        /// Phiên bản giao diện popup đánh giá
        /// </summary>
        [JsonProperty("pageType")]
        public RatingPageType PageType { get; set; }
    }
}
