/*
 * Holds settings bound from JSON, all false or default unless set, except MinFinishAbleTime, which
 * starts at 30.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class CarInfoConfig
    {
        [JsonProperty("isEstimateTime")]
        public bool IsEstimateTime { get; set; }

        [JsonProperty("isReasonCancel")]
        public bool IsReasonCancel { get; set; }

        [JsonProperty("CancelReasonTheme")]
        public CancelReasonThemeEnum CancelReasonTheme { get; set; }

        [JsonProperty("isAgainOrder")]
        public bool IsAgainOrder { get; set; }

        /// <summary>
        /// The key "isCancel" binds to IsCancelWhenNoDriver, so look for the key, not the property
        /// name, in payloads.
        /// </summary>
        [JsonProperty("isCancel")]
        public bool IsCancelWhenNoDriver { get; set; }

        [JsonProperty("isVisibleDetail")]
        public bool IsVisibleDetail { get; set; }

        [JsonProperty("isLocationByDriver")]
        public bool IsLocationByDriver { get; set; }

        [JsonProperty("allowMeetCar")]
        public bool AllowMeetCar { get; set; }

        /// <summary>
        /// Bound to the key "minAbleTime", not to a name that matches the property.
        /// </summary>
        [JsonProperty("minAbleTime")]
        public int MinFinishAbleTime { get; set; } = 30;
    }
}
