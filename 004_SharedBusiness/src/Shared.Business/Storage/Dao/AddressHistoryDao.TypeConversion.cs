/*
 * Converts an AddressHistoryType by casting it to AddressHistoryTypeLt465 and passing it to the
 * ConvertTo overload for that type.
 */
using Shared.Connect.Constant;
using Shared.Business.Storage.Constant;

namespace Shared.Business.Storage.Dao
{
    public partial class AddressHistoryDao
    {
        public static AddressHistoryType ConvertTo(AddressHistoryType type)
        {
            return ConvertTo((AddressHistoryTypeLt465)type);
        }
    }
}
