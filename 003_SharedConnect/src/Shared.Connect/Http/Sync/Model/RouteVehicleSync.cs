/*
 * Holds a byte-serialized route-vehicle link, listed in SyncDataResponse.RouteVehicles, with
 * indices 0 to 5.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class RouteVehicleSync
    {
        [PropertyIndex(Index = 0)]
        public int RouteVehicleTypeId { get; set; }

        [PropertyIndex(Index = 1)]
        public int RouteId { get; set; }

        [PropertyIndex(Index = 2)]
        public int VehicleId { get; set; }

        [PropertyIndex(Index = 3)]
        public int VehicleStt { get; set; }

        /// <summary>
        /// RouteVehicleSyncV7 has no field named IsVehicleActive or RouteVehicleJson.
        /// </summary>
        [PropertyIndex(Index = 4)]
        public bool IsVehicleActive { get; set; }

        [PropertyIndex(Index = 5)]
        public string RouteVehicleJson { get; set; }
    }
}
