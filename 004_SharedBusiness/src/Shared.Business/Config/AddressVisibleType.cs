/*
 * Declares an enum whose only member is PlaceNameAndAddress.
 */
namespace Shared.Business.Config
{
    public enum AddressVisibleType
    {
        PlaceNameAndAddress,
    }
}
