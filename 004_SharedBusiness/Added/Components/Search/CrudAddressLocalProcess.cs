using Shared.Business.Models;
using Shared.Connect.Constant;

namespace Shared.Business.Components.Search
{
    public partial class CrudAddressLocalProcess
    {
        public void InsertFavorite(BaAddress address, AddressHistoryType type, string serverId)
        {
            InsertFavorite(address, type, serverId, null);
        }
    }
}
