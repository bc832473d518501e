/*
 * Booking status whose single member carries a BitState attribute with arguments 0 and 1.
 */
using Shared.Core.Binary;

namespace Shared.Business.Storage.Constant
{
    public enum BookStatus
    {
        [BitState(0, 1)]
        AllowEndTrip = 0
    }
}
