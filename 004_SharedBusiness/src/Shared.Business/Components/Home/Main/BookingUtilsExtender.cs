/*
 * Extension methods that let an int call BookingUtils' map icon and seat number lookups directly,
 * as in type.IcOnMap().
 */
namespace Shared.Business.Components.Home.Main
{
    public static class BookingUtilsExtender
    {
        public static string IcOnMap(this int type, string define = null)
        {
            return BookingUtils.IcOnMap(type, define);
        }

        public static int GetSeatNumber(this int vehicleId)
        {
            return BookingUtils.GetSeatNumber(vehicleId);
        }
    }
}
