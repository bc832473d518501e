/*
 * Kinds of trip load; Person is 0 and Goods is 1, by declaration order.
 */
namespace Shared.Business.Storage.Bo
{
    public enum TransportTripType
    {
        Person,
        Goods
    }
}
