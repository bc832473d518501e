/*
 * Holds booking page switches read from JSON; several of them default to true, so they stay on
 * unless the JSON sets them to false.
 */
using Newtonsoft.Json;
using Shared.Business.Resources;

namespace Shared.Business.Config
{
    public class BookingPageConfig
    {
        [JsonProperty("isMoveMap")]
        public bool IsMoveMap { get; set; } = true;

        [JsonProperty("isEstimateTime")]
        public bool IsEstimateTime { get; set; }

        [JsonProperty("isBookHomeRoute")]
        public bool IsBookHomeRoute { get; set; } = true;

        [JsonProperty("isInfoWindowPlate")]
        public bool IsInfoWindowPlate { get; set; }

        [JsonProperty("maxTimeBetween")]
        public long MaxTimeBetween { get; set; } = 30;

        /// <summary>
        /// The default comes from Constants.IsVehicleTintColor, read when an instance is
        /// constructed; a value from the JSON then overrides it.
        /// </summary>
        [JsonProperty("isVehicleTintColor")]
        public bool IsVehicleTintColor { get; set; } = Constants.IsVehicleTintColor;

        [JsonProperty("isMyLocationEnabled")]
        public bool IsMyLocationEnabled { get; set; } = true;

        [JsonProperty("isIconStream")]
        public bool IsIconStream { get; set; }

        /// <summary>
        /// This is a plain string with no validation, and it stays null when its key is missing,
        /// even if isIconStream is true.
        /// </summary>
        [JsonProperty("iconLink")]
        public string IconLink { get; set; }

        [JsonProperty("isNotNearCar")]
        public bool IsNotNearCar { get; set; }
    }
}
