/*
 * Converts a Connect AddressInfo into a plain Address by copying its coordinates and both name
 * fields; a null info maps to null.
 */
using Shared.Connect.Model;

namespace Shared.Business.Models
{
    public static class AddressInfoExtender
    {
        public static Address ToAddress(this AddressInfo info)
        {
            if (info == null) return null;
            return new Address
            {
                Lat = info.Lat,
                Lng = info.Lng,
                Name = info.Name,
                FormattedAddress = info.FormattedAddress
            };
        }
    }
}
