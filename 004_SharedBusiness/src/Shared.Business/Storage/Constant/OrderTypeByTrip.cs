/*
 * When a trip is ordered: Now is 0 and Schedule is 1.
 */
namespace Shared.Business.Storage.Constant
{
    public enum OrderTypeByTrip
    {
        Now,
        Schedule
    }
}
