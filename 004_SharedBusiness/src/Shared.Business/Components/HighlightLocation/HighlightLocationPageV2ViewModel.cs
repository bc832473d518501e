/*
 * Shows a saved-address list and a strip of highlight places for picking an address. The list
 * holds fixed home, working and school slots, then up to five recent favourites. UpdateParam must
 * run first: it stores the page parameters, chooses the CRUD process (which is handed this view
 * model), and fills the list from local history before OnCreateView asks the process to load.
 * Tapping a usable entry goes back and passes its AddressHistory to Param.Callback. Tapping an
 * empty slot, or editing or adding, opens AddFavouriteLocationModal, and the process result
 * updates or appends rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Languages;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.HighlightLocation
{
    public class HighlightLocationPageV2ViewModel : ListViewViewModel<AddressHistoryV2ViewModel>,
        ISearchAddressPageViewModel<AddressHistory>
    {
        #region """ properties """

        /// <summary>
        /// Set only by UpdateParam; ItemTappedExecute and HighLightTapItem read Param.Callback
        /// without checking Param itself.
        /// </summary>
        private HighlightLocationPageParams Param { get; set; }
        /// <summary>
        /// Null until UpdateParam runs, so OnCreateView and every favourite command depend on
        /// UpdateParam having been called.
        /// </summary>
        private CrudAddressLocalProcess _process;

        //Event handle
        public DelegateCommand<AddressHistoryV2ViewModel> DeleteFavouriteCommand { get; set; }
        public DelegateCommand<AddressHistoryV2ViewModel> ItemTappedCommand { get; set; }
        public DelegateCommand<AddressHistoryV2ViewModel> EditFavouriteCommand { get; set; }
        public DelegateCommand AddFavouriteCommand { get; set; }

        public SfListViewViewModel<DashboardHighLight> HighLightPlaces { get; set; }

        #endregion """ properties """

        #region ===== contructor =====

        public HighlightLocationPageV2ViewModel()
        {
            //data
            DataSet = new ObservableCollection<AddressHistoryV2ViewModel>();


            //event handle
            EditFavouriteCommand = new DelegateCommand<AddressHistoryV2ViewModel>(EditFavouriteExecute, 500);
            AddFavouriteCommand = new DelegateCommand(AddFavouriteExecute, 500);
            DeleteFavouriteCommand = new DelegateCommand<AddressHistoryV2ViewModel>(DeleteFavouriteExecute, 500);
            ItemTappedCommand = new DelegateCommand<AddressHistoryV2ViewModel>(ItemTappedExecute, 500);

            // Tapping a highlight place runs HighLightTapItem; its DataSet and ItemSize are filled
            // in UpdateSyncFavoriteAddress.
            HighLightPlaces = new SfListViewViewModel<DashboardHighLight>(HighLightTapItem, 2000);
        }

        #endregion ===== contructor =====

        #region ===== public method =====

        public void UpdateParam(HighlightLocationPageParams param)
        {
            Param = param;
            var crud = ConfigParam.GetAutoSearchType();
            // The sync process is typed as the local one, so either instance serves the same
            // InsertFavorite, Remove and LoadDataFirstTime calls.
            _process = crud.IsSync ? (CrudAddressLocalProcess) new CrudAddressSyncProcess(this) : new CrudAddressLocalProcess(this);
            // Fills the list from local storage at once, so the page has rows before the process
            // loads anything.
            UpdateSyncFavoriteAddress(AddressHistoryDao.GetAll());
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            _process.LoadDataFirstTime();
        }

        /// <summary>
        /// Rebuilds DataSet from scratch. Favourites are filtered to a non-blank formatted address
        /// away from the origin, sorted newest UpdateDate first, and then capped at five. Home,
        /// working and school are inserted at indexes 0, 1 and 2 ahead of them. With a null list
        /// the result is just the three placeholder slots.
        /// </summary>
        public void UpdateSyncFavoriteAddress(List<AddressHistory> addressHistories, bool isError = false)
        {
            // handle with data source
            DataSet = addressHistories?.Where(item =>  item.AddressType == AddressHistoryType.FAVORITE)
                                      .Where(c =>  !string.IsNullOrWhiteSpace(c.FormatAddress))
                                      .Where(c =>  !Utils.IsOrigin((double) c.AddressLatitude, (double) c.AddressLongitude))
                                      .OrderByDescending(c => c.UpdateDate)
                                      .Select(e => new AddressHistoryV2ViewModel(e)).Take(5)
                                      .ToObservableCollection();

            // A null addressHistories makes the whole ?. chain yield null, so an empty collection
            // replaces it before the Insert calls.
            if (DataSet == null)
                DataSet = new ObservableCollection<AddressHistoryV2ViewModel>();

            // Only the first HOME entry is used; a missing one becomes an empty HOME model
            // labelled with the add-address prompt.
            var home = addressHistories?.FirstOrDefault(c => c.AddressType == AddressHistoryType.HOME);

            string title;
            if (home == null)
            {
                home = new AddressHistory {AddressType = AddressHistoryType.HOME};
                title = Strings.SearchAddAddress;
            }
            else
            {
                // AddressName is shown only when the GET_BY_ADDRESS_NAME flag is on and the name
                // is non-blank; otherwise FormatAddress is used. The working and school slots
                // below apply the same rule.
                title = ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") && !string.IsNullOrWhiteSpace(home.AddressName)
                    ? home.AddressName
                    : home.FormatAddress;
            }

            DataSet.Insert(0, new AddressHistoryV2ViewModel(home)
                {AddressDisplay = title, Text = Strings.SearchAddressHome});


            var working = addressHistories?.FirstOrDefault(c => c.AddressType == AddressHistoryType.WORKING);

            if (working == null)
            {
                working = new AddressHistory {AddressType = AddressHistoryType.WORKING};
                title = Strings.SearchAddAddress;
            }
            else
            {
                title = ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") && !string.IsNullOrWhiteSpace(working.AddressName)
                    ? working.AddressName
                    : working.FormatAddress;
            }

            DataSet.Insert(1, new AddressHistoryV2ViewModel(working)
                {AddressDisplay = title, Text = Strings.SearchAddressWorking});


            var school = addressHistories?.FirstOrDefault(c => c.AddressType == AddressHistoryType.SCHOOL);

            if (school == null)
            {
                school = new AddressHistory {AddressType = AddressHistoryType.SCHOOL};
                title = Strings.SearchAddAddress;
            }
            else
            {
                title = ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME") && !string.IsNullOrWhiteSpace(school.AddressName)
                    ? school.AddressName
                    : school.FormatAddress;
            }

            DataSet.Insert(2, new AddressHistoryV2ViewModel(school)
                {AddressDisplay = title, Text = Strings.SearchAddressSchool});

            //load highlight address
            var results = HighLightAddressDao.All();

            HighLightPlaces.DataSet = results?.Select(DashboardHighLight.Map).ToObservableCollection();

            // ItemSize is set only when there are highlight places to show.
            if (HighLightPlaces.DataSet.Empty()) return;
            
            
            HighLightPlaces.ItemSize = CalcItemSize();
        }

        #endregion ===== public method =====

        #region ===== handle event ======

        #region ===== favouriteCommand =====

        private void EditFavouriteExecute(AddressHistoryV2ViewModel obj)
        {
            // Stays null unless the row has a model with both coordinates nonzero; the modal then
            // falls back to Param's current and default addresses.
            BaAddress ba = null;

            if (obj.Model != null && obj.Model.AddressLatitude != 0 && obj.Model.AddressLongitude != 0)
            {
                ba = new BaAddress(obj.Model);
            }

            OpenAddFavouriteLocationModal(ba, (address2, textSearch) =>
            {
                // Saves under the row's own slot type and reuses its ServerId, so the process can
                // update the stored entry; the result rewrites this same row.
                _process.InsertFavorite(address2, obj.AddressType, obj.Model?.ServerId, (isSucceed, serverId) =>
                    CrudSucceed(obj, isSucceed, address2, serverId));
            }, obj.AddressType, () => DeleteFavouriteExecute(obj));
        }

        private void AddFavouriteExecute()
        {
            OpenAddFavouriteLocationModal(null, (address2, textSearch) =>
            {
                // A new favourite has no ServerId, and no delete callback is offered; on success
                // the row is appended to the end of DataSet.
                _process.InsertFavorite(address2, AddressHistoryType.FAVORITE, null,
                    (isSucceed, serverId) => CrudSucceedByFavorite(isSucceed, address2, serverId));
            }, AddressHistoryType.FAVORITE, null);
        }

        /// <summary>
        /// On failure only a toast is shown and the row keeps its old values. On success the
        /// display text, the label (CustomName passed through GetLang) and a freshly built Model
        /// replace the row's contents in place.
        /// </summary>
        private void CrudSucceed(AddressHistoryV2ViewModel oldVm, bool isSucceed, BaAddress newAddress, string serverId)
        {
            if (!isSucceed)
            {
                Toast.Show(Strings.UpdateFailed);
                return;
            }

            oldVm.AddressDisplay = newAddress.FormattedAddress;
            oldVm.Text = LanguageExtension.GetLang(newAddress.CustomName);
            oldVm.Model = new AddressHistory()
            {
                AddressName = newAddress.Name,
                CustomName = newAddress.CustomName,
                FormatAddress = newAddress.FormattedAddress,
                AddressLatitude = newAddress.Lat,
                AddressLongitude = newAddress.Lng,
                ServerId = serverId
            };
        }

        /// <summary>
        /// On success appends a new row labelled with CustomName and given an icon glyph. It is not
        /// re-sorted or capped, so the five-favourite limit holds only until this append.
        /// </summary>
        private void CrudSucceedByFavorite(bool isSucceed, BaAddress newAddress, string serverId)
        {
            if (!isSucceed)
            {
                Toast.Show(Strings.UpdateFailed);
                return;
            }

            var history = new AddressHistory()
            {
                AddressName = newAddress.Name,
                CustomName = newAddress.CustomName,
                FormatAddress = newAddress.FormattedAddress,
                AddressLatitude = newAddress.Lat,
                AddressLongitude = newAddress.Lng,
                ServerId = serverId
            };

            var vm = new AddressHistoryV2ViewModel(history)
            {
                Text = history.CustomName,
                Icon = "\uf005"
            };

            DataSet.Add(vm);
        }

        /// <summary>
        /// The model is removed through the process first. The three fixed slots are then reset to
        /// the add-address placeholder instead of being dropped, so they keep indexes 0 to 2; any
        /// other row is removed from the list.
        /// </summary>
        private void DeleteFavouriteExecute(AddressHistoryV2ViewModel obj)
        {
            _process.Remove(obj.Model);

            if (obj.AddressType == AddressHistoryType.WORKING
                || obj.AddressType == AddressHistoryType.HOME
                || obj.AddressType == AddressHistoryType.SCHOOL
            )
            {
                obj.Model = null;
                obj.AddressDisplay = Strings.SearchAddAddress;
                return;
            }


            DataSet.Remove(obj);
        }

        #endregion ===== favouriteCommand =====

        public override void ItemTappedExecute(AddressHistoryV2ViewModel vm)
        {
            // An entry counts as usable only with a model, a non-blank formatted address and
            // coordinates off the origin.
            if (vm.Model != null && !string.IsNullOrWhiteSpace(vm.Model.FormatAddress) &&
                !Utils.IsOrigin((double) vm.Model.AddressLatitude, (double) vm.Model.AddressLongitude))
            {
                // Navigates back before invoking the callback.
                PageMap.Back();
                Param.Callback?.Invoke(vm.Model);
                return;
            }

            // Unusable entries, including empty slots, open the edit modal instead, so tapping an
            // empty home slot starts adding one.
            EditFavouriteExecute(vm);
        }

        private async void HighLightTapItem(DashboardHighLight itemData)
        {
            // Unlike list taps, this does not navigate back itself. FormatAddress falls back to
            // the place name when its address is blank.
            Param.Callback?.Invoke(new AddressHistory()
            {
                AddressLatitude = itemData.Lat,
                AddressLongitude = itemData.Lng,
                AddressName = itemData.Name,
                CustomName = itemData.CustomName,
                FormatAddress = !string.IsNullOrWhiteSpace(itemData.Address) ? itemData.Address : itemData.Name
            });
        }

        #endregion ===== handle event ======

        /// <summary>
        /// A given address fills both CurrentAddress and DefaultAddress; null falls back to Param's
        /// two addresses. The delete callback is passed only for an existing address not at the
        /// origin. CustomLocationName is empty when adding, and the modal's Back pops the page.
        /// </summary>
        public void OpenAddFavouriteLocationModal(BaAddress address, Action<BaAddress, string> handleAddress, AddressHistoryType type, Action deleteAddressCallback)
        {
            var param = new AddFavouriteLocationParams
            {
                AddressHistoryType = type,
                CurrentAddress = address ?? Param?.CurrentAddress,
                DefaultAddress = address ?? Param?.DefaultAddress,
                Source = SourceSearch.To,
                FavoriteSearch = FavoriteSearch.None,
                Back = () => PageMap.Back(),
                HandleAddress = handleAddress,
                DeleteAddressCallback = address is null || address.IsOrigin() ? null : deleteAddressCallback,
                CustomLocationName = address != null ? address.CustomName : ""
            };

            PageMap.Next(new AddFavouriteLocationModal(param));
        }

        public double CalcItemSize()
        {
            // Half the device width less 30, plus 70; for example, width 390 gives 360 / 2 + 70 =
            // 250.
            return (Utils.DeviceWidth - 30)/2  + 70;
        }
    }
}
