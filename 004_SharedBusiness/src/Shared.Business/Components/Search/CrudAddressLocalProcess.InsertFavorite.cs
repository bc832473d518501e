/*
 * Two InsertFavorite overloads that forward to the four-argument version: the first passes null
 * for the callback, the second passes null for the server id.
 */
using System;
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

        public void InsertFavorite(BaAddress address, AddressHistoryType type, Action<bool, string> callback)
        {
            InsertFavorite(address, type, null, callback);
        }
    }
}
