/*
 * Keeps the user's favourite addresses in step between the local AddressHistoryDao store and the
 * server. Loading asks the server for all favourites. It stores them with up to five local history
 * entries and hands that list to the view model, or shows the local rows when the request fails or
 * returns nothing. Inserts are written locally before an insert or update is sent to the server.
 * Removals are sent first and deleted locally only after the server completes. Each request
 * carries the session user's credentials and the first company's key, or 0 when there is none.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;

namespace Shared.Business.Components.Search
{
    public class CrudAddressSyncProcess : CrudAddressLocalProcess
    {
        public CrudAddressSyncProcess(ISearchAddressPageViewModel<AddressHistory> vm)
            : base(vm)
        {
        }

        /// <summary>
        /// Goes through the V2 path, which falls back to the older endpoint when that API version
        /// is not enabled.
        /// </summary>
        public override void LoadDataFirstTime()
        {
            LoadDataFromApiV2();
        }

        public override async void InsertFavorite(BaAddress address, AddressHistoryType type, string serverId,
            System.Action<bool, string> callback)
        {
            // Entries of type UnSave are neither stored nor sent, so the callback is never invoked
            // for them.
            if (type == AddressHistoryType.UnSave)
                return;

            // The local row is written before the server call, so it stays even if the server
            // request fails.
            AddressHistoryDao.InsertAddress(address, type);
            await UpdateToServer(address, type, serverId, callback);
        }

        public override void Update(IAddressHistory model)
        {
        }

        public override async void Remove(IAddressHistory model)
        {
            if (model == null)
                return;


            // The server record is addressed by ServerId parsed as an int, while the local row is
            // later deleted by its own Id.
            var request = new FavoriteAddressCrudRequest
            {
                Id = model.ServerId.ParseInt(),
                Password = SessionStore.User.Password,
                UserName = SessionStore.User.Phone,
                CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ?? 0, //current companyId,
                PhoneNumber = SessionStore.User.Phone,
                ActionCommandType = ActionCommandType.Delete
            };

            await new FavoriteAddressCrudController()
                .IsWaiting()
                .OnSubscribe(request)
                .OnError((i, response) => { Toast.Show(Strings.UpdateFailed); })
                .OnFinish(() => { })
                .OnComplete(response =>
                {
                    Toast.Show(Strings.UpdateSucceed);
                    // Local deletion happens only on completion, so a failed server delete leaves
                    // the row in place and shows the failure toast.
                    AddressHistoryDao.Delete(model.Id);
                });
        }

        private async Task UpdateToServer(BaAddress address, AddressHistoryType type, string modelServerId,
            System.Action<bool, string> callback)
        {
            // Sends Insert when no server id is known and Update otherwise; e.g. serverId "12"
            // gives Id 12 with Update. On error the callback never runs; on success it gets true
            // and the id the server returned.
            var request = new FavoriteAddressCrudRequest
            {
                Id = modelServerId.ParseInt(),
                Password = SessionStore.User.Password,
                UserName = SessionStore.User.Name,
                CompanyId = SessionStore.Current.Companies?.FirstOrDefault()?.CompanyKey ?? 0, //current companyId,
                PhoneNumber = SessionStore.User.Phone,
                ActionCommandType = modelServerId == null ? ActionCommandType.Insert : ActionCommandType.Update,
                AddressType = type.ConvertToAddressTypeV2(),
                Lng = address.Lng,
                Lat = address.Lat,
                Address = address.FormattedAddress,
                Name = address.Name,
                CustomName = address.CustomName
            };

            await new FavoriteAddressCrudController()
                .IsWaiting(false)
                .OnSubscribe(request)
                .OnError((i, response) => { })
                .OnComplete(response => { callback?.Invoke(true, response.Model?.Id); });
        }

        /// <summary>
        /// Older endpoint; it handles the reply like LoadDataFromApiV2 but has no finish handler
        /// dismissing the wait circle.
        /// </summary>
        private async void LoadDataFromApi(bool isWaiting = false)
        {
            await new GetAllFavAddressController()
                .IsWaiting(isWaiting)
                .OnSubscribe(new GetAllFavAddressRequest
                {
                    Password = SessionStore.User.Password,
                    UserName = SessionStore.User.Name,
                    CompanyId = SessionStore.Current.Companies.FirstOrDefault()?.CompanyKey ?? 0, //current companyId,
                    PhoneNumber = SessionStore.User.Phone
                })
                .OnError((i, response) =>
                {
                    // A failed request falls back to all locally stored rows, passed with the
                    // second flag set to true.
                    ViewModel.UpdateSyncFavoriteAddress(AddressHistoryDao.GetAll(), true);
                })
                .OnComplete(response =>
                {
                    if (response.FavoriteAddresses.Empty())
                    {
                        // An empty reply leaves the local store untouched and shows its rows with
                        // the flag false.
                        ViewModel.UpdateSyncFavoriteAddress(AddressHistoryDao.GetAll(), false);
                        return;
                    }

                    // Server favourites come first, followed by at most five local History entries
                    // in stored order; e.g. 3 favourites and 7 history rows give a list of 8.
                    // Local rows that are neither in the reply nor History are left out of this
                    // list.
                    var lst = response.FavoriteAddresses.Select(ToAddressHistory).ToList();
                    var history = AddressHistoryDao.GetAll()
                        .Where(addressHistory => addressHistory.AddressType == AddressHistoryType.History).Take(5);
                    lst.AddRange(history);

                    AddressHistoryDao.DeleteAndInsertAll(lst);
                    ViewModel.UpdateSyncFavoriteAddress(lst, false);
                });
        }

        private async void LoadDataFromApiV2(bool isWaiting = false)
        {
            // The V2 endpoint is used only when API version V2024080101 is enabled; otherwise the
            // older request is sent with the same waiting flag.
            if (!VersionConfig.VersionApiExtension.IsEnable(VersionConfig.VersionApi.V2024080101))
            {
                LoadDataFromApi(isWaiting);
                return;
            }

            await new GetAllFavAddressV2Controller()
                .IsWaiting(isWaiting)
                .OnSubscribe(new GetAllFavAddressV2Request
                {
                    Password = SessionStore.User.Password,
                    UserName = SessionStore.User.Name,
                    CompanyId = SessionStore.Current.Companies.FirstOrDefault()?.CompanyKey ?? 0, //current companyId,
                    PhoneNumber = SessionStore.User.Phone
                })
                .OnError((i, response) =>
                {
                    ViewModel.UpdateSyncFavoriteAddress(AddressHistoryDao.GetAll(), true);
                })
                .OnFinish(async () => { await WaitCircle.Dismiss(); })
                .OnComplete(response =>
                {
                    if (response.FavoriteAddresses.Empty())
                    {
                        ViewModel.UpdateSyncFavoriteAddress(AddressHistoryDao.GetAll(), false);
                        return;
                    }

                    var lst = response.FavoriteAddresses.Select(ToAddressHistory).ToList();
                    var history = AddressHistoryDao.GetAll()
                        .Where(addressHistory => addressHistory.AddressType == AddressHistoryType.History).Take(5);
                    lst.AddRange(history);

                    AddressHistoryDao.DeleteAndInsertAll(lst);
                    ViewModel.UpdateSyncFavoriteAddress(lst, false);
                });
        }

        private AddressHistory ToAddressHistory(FavoriteAddress item)
        {
            return new AddressHistory
            {
                CustomName = item.CustomName,
                AddressType = item.AddressType.ConvertToAddressHistoryType(),
                FormatAddress = item.Address,
                AddressName = item.Name,
                ServerId = (item.Id),
                AddressLatitude = item.Lat,
                AddressLongitude = item.Lng
            };
        }
    }
}
