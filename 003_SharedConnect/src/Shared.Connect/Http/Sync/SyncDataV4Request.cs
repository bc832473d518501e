/*
 * Sync request with the same nine fields and indexes as SyncDataV3Request plus a ConfigVersion at
 * index 9, which the reply answers with ConfigVersion and Configs at 15 and 16. SyncDataV5Request
 * derives from this class and continues the numbering at 10.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync
{
	public class SyncDataV4Request
    {
        [PropertyIndex(Index = 0)]
        public int CompanyVersion { get; set; }

        [PropertyIndex(Index = 1)]
        public int VehicleTypeVersion { get; set; }

        [PropertyIndex(Index = 2)]
        public int PriceVersion { get; set; }

        [PropertyIndex(Index = 3)]
        public int FeedbackTypeVersion { get; set; }

        [PropertyIndex(Index = 4)]
        public int LandmarkVersion { get; set; }

        [PropertyIndex(Index = 5)]
        public int RouteVersion { get; set; }

        [PropertyIndex(Index = 6)]
        public int RouteVehicleVersion { get; set; }

        [PropertyIndex(Index = 7)]
        public int OsType { get; set; }

        [PropertyIndex(Index = 8)]
        public int AppVersion { get; set; }

        [PropertyIndex(Index = 9)]
        public int ConfigVersion { get; set; }


    }
}
