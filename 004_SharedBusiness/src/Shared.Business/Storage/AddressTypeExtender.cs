/*
 * Converts between AddressHistoryType and AddressTypeV2 in both directions as extension methods on
 * the value being converted.
 */
using Shared.Connect.Constant;
using Shared.Connect.Http;

namespace Shared.Business.Storage
{
    /// <summary>The project's FavouriteLocationUtils conversions, in the extension form its callers use.</summary>
    public static class AddressTypeExtender
    {
        /// <summary>
        /// Neither method adds logic of its own; each returns whatever FavouriteLocationUtils gives
        /// for the same value.
        /// </summary>
        public static AddressTypeV2 ConvertToAddressTypeV2(this AddressHistoryType type)
        {
            return FavouriteLocationUtils.ConvertToAddressTypeV2(type);
        }

        public static AddressHistoryType ConvertToAddressHistoryType(this AddressTypeV2 type)
        {
            return FavouriteLocationUtils.ConvertToAddressHistoryType(type);
        }
    }
}
