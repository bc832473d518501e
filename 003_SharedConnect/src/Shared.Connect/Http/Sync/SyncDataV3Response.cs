/*
 * Sync reply that opens with an IsUpdateApp flag and then pairs each data set's version number
 * with its list, the version at an odd index and the list at the next even one, in the same set
 * order as SyncDataV3Request. SyncDataV4Response keeps indexes 1 to 14 identical and puts a
 * CustSyncState at index 0.
 */
using System.Collections.Generic;
using Shared.Connect.Http.Sync.Model;
using Shared.Connect.SerializeByte;
using System;
namespace Shared.Connect.Http.Sync
{
    public class SyncDataV3Response
    {
        /// <summary>
        /// The only field with no list partner; it occupies the index that later versions give to
        /// CustSyncState.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public bool IsUpdateApp { get; set; }

        [PropertyIndex(Index = 1)]
        public int CompanyVersion { get; set; }

        [PropertyIndex(Index = 2)]
        public List<CompanySync> Companies { get; set; }

        [PropertyIndex(Index = 3)]
        public int VehicleTypeVersion { get; set; }

        [PropertyIndex(Index = 4)]
        public List<VehicleTypeSync> VehicleTypes { get; set; }

        [PropertyIndex(Index = 5)]
        public int PriceVersion { get; set; }

        [PropertyIndex(Index = 6)]
        public List<PriceSync> Prices { get; set; }

        [PropertyIndex(Index = 7)]
        public int FeedbackTypeVersion { get; set; }

        [PropertyIndex(Index = 8)]
        public List<FeedbackTypeSync> FeedbackTypes { get; set; }

        [PropertyIndex(Index = 9)]
        public int LandmarkVersion { get; set; }

        [PropertyIndex(Index = 10)]
        public List<LandmarkSync> Landmarks { get; set; }

        [PropertyIndex(Index = 11)]
        public int RouteVersion { get; set; }

        [PropertyIndex(Index = 12)]
        public List<RouteSync> Routes { get; set; }

        [PropertyIndex(Index = 13)]
        public int RouteVehicleVersion { get; set; }

        [PropertyIndex(Index = 14)]
        public List<RouteVehicleSync> RouteVehicles { get; set; }
    }
}
