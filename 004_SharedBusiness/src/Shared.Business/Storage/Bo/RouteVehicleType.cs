/*
 * Links a route to a vehicle by their ids, with an order value, an active flag, raw JSON and
 * company ids kept as one string.
 */
using Shared.Business.Storage.Entity;
using Shared.Connect.Http.Sync.Model;

namespace Shared.Business.Storage.Bo
{
    public class RouteVehicleType
    {
        public int RouteVehicleTypeId { get; set; }
        public int RouteId { get; set; }
        public int VehicleId { get; set; }
        public int VehicleStt { get; set; }
        public bool IsVehicleActive { get; set; }
        public string RouteVehicleJson { get; set; }
        public string CompanyIds { get; set; }
    }
}
