/*
 * Stores the search page's saved addresses in the local AddressHistoryDao. The virtual members are
 * hook points for subclasses; this base version only touches local storage and reports success at
 * once. LoadDataFirstTime does nothing here.
 */
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;

using System;

namespace Shared.Business.Components.Search
{
    /// <summary>
    /// xử lý kết hợp giữa API và database local
    /// </summary>
    public partial class CrudAddressLocalProcess
    {
        protected readonly ISearchAddressPageViewModel<AddressHistory> ViewModel;
        public CrudAddressLocalProcess(ISearchAddressPageViewModel<AddressHistory> vm)
        {
            ViewModel = vm;
        }
        public virtual void LoadDataFirstTime() { }

        /// <summary>
        /// Default-type addresses are not stored, yet the callback still reports success with a
        /// null message. serverId is ignored in this version.
        /// </summary>
        public virtual void InsertFavorite(BaAddress address, AddressHistoryType type, string serverId, Action<bool, string> callback)
        {
            if (type != AddressHistoryType.Default)
            {
                AddressHistoryDao.InsertAddress(address, type);
            }
            callback?.Invoke(true, null);
        }

        public virtual void Remove(IAddressHistory model)
        {
            AddressHistoryDao.Delete(model.Id);
        }

        public virtual void Update(IAddressHistory model)
        {
            AddressHistoryDao.Update(ConvertToAddressHistory(model));
        }

        /// <summary>
        /// Copies the listed fields into a new AddressHistory so the DAO gets its concrete type
        /// from any IAddressHistory. Fields not copied keep their defaults.
        /// </summary>
        public AddressHistory ConvertToAddressHistory(IAddressHistory model)
        {
            return new AddressHistory
            {
                CustomName = model.CustomName,
                FormatAddress = model.FormatAddress,
                AddressName = model.AddressName,
                AddressType = model.AddressType,
                AddressLongitude = model.AddressLongitude,
                AddressLatitude = model.AddressLatitude,
                ServerId = model.ServerId,
                Id = model.Id
            };
        }
    }
}
