/*
 * Null and emptiness checks on VehicleInfo, plus adding a plate to its booked list once.
 */
namespace Shared.Business.Models.Extender
{
    public static class VehicleInfoExtender
    {
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this means null, or both VehicleNo and VehiclePlate
        /// blank.
        /// </summary>
        public static bool IsNull(this VehicleInfo info) => info == null || string.IsNullOrWhiteSpace(info.VehicleNo) && string.IsNullOrWhiteSpace(info.VehiclePlate);

        public static bool IsOriginLocation(this VehicleInfo info) => info == null || info.CurrentLocation.IsOrigin();

        public static void AddBookedVehicle(this VehicleInfo info, string vehiclePlate)
        {
            // Null info, blank plates and plates already listed are skipped, so the list holds no
            // duplicates.
            if (info == null || string.IsNullOrWhiteSpace(vehiclePlate) || info.LstVehiclePlates.Contains(vehiclePlate)) return;
            info.LstVehiclePlates.Add(vehiclePlate);
        }
    }
}
