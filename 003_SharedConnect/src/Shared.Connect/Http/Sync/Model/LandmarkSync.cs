/*
 * Holds a byte-serialized landmark, listed in SyncDataResponse.Landmarks, with indices 0 to 7.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class LandmarkSync
    {
        [PropertyIndex(Index = 0)]
        public int LandmarkId { get; set; }

        /// <summary>
        /// Some names differ from LandmarkSyncV7 at the same positions. Polygone, AddressSource,
        /// SubType and LandmarkJson stand where V7 has Polygon, AddressType, Template and
        /// ExtendJson.
        /// </summary>
        [PropertyIndex(Index = 1)]
        public string Polygone { get; set; }

        [PropertyIndex(Index = 2)]
        public int AddressSource { get; set; }

        [PropertyIndex(Index = 3)]
        public int AverageSpeed { get; set; }

        [PropertyIndex(Index = 4)]
        public float DistanceMultiplier { get; set; }

        [PropertyIndex(Index = 5)]
        public int AdditionTime { get; set; }

        [PropertyIndex(Index = 6)]
        public byte SubType { get; set; }

        [PropertyIndex(Index = 7)]
        public string LandmarkJson { get; set; }
    }
}
