/*
 * Gives the JSON form of a landmark in the sync payload, listed under Landmarks in
 * SyncDataV7Response. Every JSON key here matches its property name.
 */
using Newtonsoft.Json;

namespace Shared.Connect.Http.Sync.JsonModel
{
    public class LandmarkSyncV7
    {
        [JsonProperty("LandmarkId")]
        public int LandmarkId { get; set; }

        [JsonProperty("Polygon")]
        public string Polygon { get; set; }

        [JsonProperty("AddressType")]
        public int AddressType { get; set; }

        [JsonProperty("AverageSpeed")]
        public int AverageSpeed { get; set; }

        [JsonProperty("DistanceMultiplier")]
        public float DistanceMultiplier { get; set; }

        [JsonProperty("AdditionTime")]
        public int AdditionTime { get; set; }

        /// <summary>
        /// Template is a byte, so it can only hold values from 0 to 255.
        /// </summary>
        [JsonProperty("Template")]
        public byte Template { get; set; }

        [JsonProperty("ExtendJson")]
        public string ExtendJson { get; set; }
    }
}
