/*
 * Drives the favourite-address strip on the booking confirmation screen, which has one slot per
 * address type and is filled from the locally stored address history. Tapping a filled slot books
 * a car to that address. Tapping an empty slot opens the add-location modal, books with the chosen
 * address, and saves it as a favourite through a sync or local CRUD process.
 * UpdateSyncFavoriteAddress sets a session flag when a sync succeeds, and OnCreateView skips the
 * first-time load while that flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.HighlightLocation;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public partial class BookingConfirmOfG7V2ViewModel
    {
        private class FavouriteAddressProcess : ISearchAddressPageViewModel<AddressHistory>, IOnCreateView, IOnAppearView
        {
            private readonly BookingConfirmOfG7V2ViewModel _viewModel;
            private readonly CrudAddressLocalProcess _process;

            public SfListViewViewModel<FavoriteAddressModel> FavouriteAddressVm => _viewModel.FavouriteAddressVm;

            private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

            public FavouriteAddressProcess(BookingConfirmOfG7V2ViewModel viewModel)
            {
                _viewModel = viewModel;
                var type = ConfigParam.GetAutoSearchType();

                // The auto-search config picks the variant, and the cast to the base type gives
                // both branches of the conditional one type.
                _process = type.IsSync ? (CrudAddressLocalProcess)new CrudAddressSyncProcess(this) : new CrudAddressLocalProcess(this);
            }

            public SfListViewViewModel<FavoriteAddressModel> CreateViewModel()
            {
                // Item width is the device width minus 16, divided by 2.5, so a 360-wide device
                // gives 137.6 and about two and a half slots are visible.
                return new SfListViewViewModel<FavoriteAddressModel>(AddressHistoryVmItemTappedExecute)
                {
                    ItemSize = (Utils.DeviceWidth - 16) / 2.5
                };
            }

            public void OnCreateView()
            {
                // Local history is shown first, so the strip has content before any load done by
                // the process.
                SetDataSet(AddressHistoryDao.GetAll());

                // Once a successful sync has set this state, later screens reuse the local data
                // instead of loading again.
                if (!SessionStore.IsState(StoreState.BookingSyncAddress))
                {
                    _process.LoadDataFirstTime();
                }
            }

            public void OnAppearView()
            {
                // Local storage is read again on each appearance, so favourites saved while the
                // page was hidden are shown.
                SetDataSet(AddressHistoryDao.GetAll());
            }


            private void AddressHistoryVmItemTappedExecute(FavoriteAddressModel vm)
            {
                if (vm.Model != null)
                {
                    _viewModel.BookCarWithFavouriteAddress(vm.Model);
                    return;
                }

                // A slot with no Model is empty, so the user is asked to pick an address for that
                // slot's type.
                this.OpenAddFavouriteLocationModal((address2, s) =>
                {
                    var newModel = new AddressHistory
                    {
                        AddressName = address2.Name,
                        CustomName = address2.CustomName,
                        AddressLatitude = address2.Lat,
                        AddressLongitude = address2.Lng,
                        FormatAddress = address2.FormattedAddress,
                        AddressType = vm.AddressHistoryType
                    };
                    // Booking starts at once with the new address, before the favourite is stored.
                    _viewModel.BookCarWithFavouriteAddress(newModel);


                    _process.InsertFavorite(address2, vm.AddressHistoryType, callback: (isSucceed, serverId) =>
                    {
                        // The slot is filled whether or not isSucceed is true, and serverId is not
                        // used here.
                        vm.Model = newModel;
                        vm.Text = newModel.FormatAddress;
                    });
                }, vm.AddressHistoryType);
            }

            /// <summary>
            /// The modal is seeded with the active booking's source address, and its custom name is
            /// empty when there is no source.
            /// </summary>
            private void OpenAddFavouriteLocationModal(Action<BaAddress, string> handleAddress, AddressHistoryType type) => PageMap.Next(new AddFavouriteLocationModal(new AddFavouriteLocationParams
            {
                AddressHistoryType = type,
                CurrentAddress = ActiveBooked?.SrcAddress,
                DefaultAddress = ActiveBooked?.SrcAddress,
                Source = SourceSearch.To,
                FavoriteSearch = FavoriteSearch.None,
                Back = PageMap.Back,
                HandleAddress = handleAddress,
                CustomLocationName = ActiveBooked?.SrcAddress != null ? ActiveBooked?.SrcAddress.GetCustomName() : string.Empty
            }));

            public void UpdateSyncFavoriteAddress(List<AddressHistory> addressHistories, bool isError = false)
            {
                if (!isError)
                {
                    // On error the flag stays unset, but the given list is still displayed.
                    SessionStore.SetState(StoreState.BookingSyncAddress);
                }

                SetDataSet(addressHistories);
            }

            /// <summary>
            /// Set dữ liệu hiển thị
            /// </summary>
            private void SetDataSet(List<AddressHistory> addressHistories)
            {
                // The FavoriteAddressModel objects come from the shared dictionary and are updated
                // in place, so each refresh reuses the same instances. When several histories
                // share a type, the first one wins. A null or non-matching list leaves Model null,
                // and the slot then shows the add-address prompt.
                FavouriteAddressVm.DataSet = SearchUtils.AddressTypeNameDic.Select(pair =>
                {
                    var address = pair.Value;
                    address.Model = addressHistories?.FirstOrDefault(history => history.AddressType == pair.Key);
                    address.Text = string.IsNullOrWhiteSpace(address.Model?.FormatAddress) ? Strings.SearchAddAddress : address.Model.FormatAddress;
                    return address;
                }).ToObservableCollection();
            }
        }
    }
}
