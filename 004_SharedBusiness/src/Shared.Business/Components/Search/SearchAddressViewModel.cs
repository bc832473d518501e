/*
 * Backs the address search page: it keeps stored address records, fills the home, work and school
 * slots from them, and builds a list of history entries followed by favorites. Every way of
 * picking an address (search result, list entry, filled slot, gym page) ends by handing the
 * address and the current search text to Param.HandleAddress. Most paths first store it through
 * _process with the current ViewKind's type and server id. ViewKind switches between plain search
 * and editing one saved slot. UpdateParam must run before OnCreateView, since it creates
 * AutoCompleteVm and _process.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Connect.Constant;
using Shared.Business.Base;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Core.Constant;
using Shared.Core.Dependency;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.DataSource.Extensions;
using ItemType = Syncfusion.ListView.XForms.ItemType;

namespace Shared.Business.Components.Search
{
    /// <summary>
    /// Selection handlers usually store the address, call OnBack, then forward it, so callers see
    /// Back before HandleAddress.
    /// </summary>
    public class SearchAddressPageViewModel : BaseViewModel, ISearchAddressPageViewModel<AddressHistory>
    {
        /// <summary>
        /// Source for the slots and the priority list; UpdateSyncFavoriteAddress replaces a null
        /// list with an empty one.
        /// </summary>
        private List<AddressHistory> AddressDataSource { get; set; }

        /// <summary>
        /// Set true while the priority list is rebuilt after a star or remove tap, then reset to
        /// false.
        /// </summary>
        private bool _isRefreshListView;

        private SfListViewViewModel<AddressHistoryViewModel> _addressHistory;
        private AutoSearchType _autoSearchType;
        private AddressHistoryViewModel _homeAddressHistory;
        private AddressHistoryViewModel _workAddressHistory;
        private SearchPageKindViewModel _viewKind;
        private AddressHistoryViewModel _schoolAddressHistory;
        private AutoCompleteViewModel _autoCompleteVm;
        /// <summary>
        /// Set in UpdateParam to CrudAddressSyncProcess when the search type is sync, else
        /// CrudAddressLocalProcess; null before that, so slot remove commands and OnCreateView
        /// depend on UpdateParam having run.
        /// </summary>
        private CrudAddressLocalProcess _process;

        // Command
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand SelectGymAddressCommand { get; set; }
        public DelegateCommand<AddressHistoryViewModel> TapStarCommand { get; set; }
        public DelegateCommand<AddressHistoryViewModel> TapRemoveCommand { get; set; }
        public DelegateCommand<object> ItemTapCommand { get; set; }

        private SearchAddressPageParams _param;

        /// <summary>
        /// The getter is private, so only this class reads the page parameters; callers can only
        /// assign them.
        /// </summary>
        public SearchAddressPageParams Param
        {
            private get => _param;
            set => _param = value;
        }

        public bool IsRefreshListView
        {
            get => _isRefreshListView;
            set => SetProperty(ref _isRefreshListView, value);
        }

        /// <summary>
        /// Replaced with a new instance on every GetAddressPriority call rather than edited in
        /// place.
        /// </summary>
        public SfListViewViewModel<AddressHistoryViewModel> AddressHistoryPriority
        {
            get => _addressHistory;
            set => SetProperty(ref _addressHistory, value);
        }

        public AddressHistoryViewModel HomeAddressHistory
        {
            get => _homeAddressHistory;
            set => SetProperty(ref _homeAddressHistory, value);
        }

        public AddressHistoryViewModel WorkAddressHistory
        {
            get => _workAddressHistory;
            set => SetProperty(ref _workAddressHistory, value);
        }

        public AddressHistoryViewModel SchoolAddressHistory
        {
            get => _schoolAddressHistory;
            set => SetProperty(ref _schoolAddressHistory, value);
        }

        /// <summary>
        /// Plain property without change notification; set once in the constructor.
        /// </summary>
        public bool IsToolbarPin { get; set; }

        public SearchPageKindViewModel ViewKind
        {
            get => _viewKind;
            set => SetProperty(ref _viewKind, value);
        }

        public ViewViewModel MoreAddress { get; set; }

        public AutoCompleteViewModel AutoCompleteVm
        {
            get => _autoCompleteVm;
            set => SetProperty(ref _autoCompleteVm, value);
        }

        /// <summary>
        /// Reads the search type first because MoreAddress visibility and IsToolbarPin depend on
        /// it, then fills the slots from stored records before any parameters exist.
        /// </summary>
        public SearchAddressPageViewModel()
        {
            _autoSearchType = ConfigParam.GetAutoSearchType();
            BackCommand = new DelegateCommand(OnBack);
            SelectGymAddressCommand = new DelegateCommand(SelectGymAddress);
            ItemTapCommand = new DelegateCommand<object>(OnSelectedAddress);
            TapStarCommand = new DelegateCommand<AddressHistoryViewModel>(OnChangeFavoriteAddressHistory);
            TapRemoveCommand = new DelegateCommand<AddressHistoryViewModel>(OnRemoveAddressHistory);
            MoreAddress = new ViewViewModel(() =>
            {
                // The highlight page's handler ignores the text it receives and forwards this
                // page's current search text, reading Param when it fires.
                PageMap.Next(new HighLightAddressPage(new SearchAddressPageParams()
                {
                    HandleAddress = (address, textSearch) => { Param.HandleAddress?.Invoke(address, AutoCompleteVm.SearchText.Text); },
                }));
            })
            {
                IsVisible = _autoSearchType.IsHighLight,
            };
            IsToolbarPin = _autoSearchType.IsToolbarPin;
            UpdateSyncFavoriteAddress(AddressHistoryDao.GetAll());
        }

        /// <summary>
        /// Param is assigned first because ShowSearchPageKindViewModel reads Param.Source; stored
        /// records are read again so the slots reflect the current database.
        /// </summary>
        public void UpdateParam(SearchAddressPageParams pageParams)
        {
            Param = pageParams;
            UpdateSyncFavoriteAddress(AddressHistoryDao.GetAll());
            AutoCompleteVm = new AutoCompleteViewModel(new AutoCompleteParam
            {
                Config = _autoSearchType,
                OnTextChangeFinished = (baAddresses, isRemoveText) =>
                {
                    // No results: clearing the text resets to plain search mode, otherwise the
                    // history list shows again and the favorite row shows only in plain mode.
                    if (baAddresses == null)
                    {
                        if (isRemoveText)
                        {
                            ShowSearchPageKindViewModel();
                        }
                        else
                        {
                            AddressHistoryPriority.IsVisible = true;
                            ViewKind.IsVisibleFavorite = ViewKind.FavoriteSearch == FavoriteSearch.None;
                        }
                    }
                    else
                    {
                        // Results present: the history list and favorite row are hidden so the
                        // results are shown alone.
                        AddressHistoryPriority.IsVisible = false;
                        ViewKind.IsVisibleFavorite = false;
                    }
                },
            })
            {
                Param = pageParams,
            };
            ShowSearchPageKindViewModel();
            _process = _autoSearchType.IsSync ? new CrudAddressSyncProcess(this) : new CrudAddressLocalProcess(this);
        }

        /// <summary>
        /// Plain search mode; Pickup gets the "from" title and placeholder, any other source the
        /// "to" ones.
        /// </summary>
        private void ShowSearchPageKindViewModel()
        {
            ViewKind = new SearchPageKindViewModel(FavoriteSearch.None)
            {
                Title = Param.Source == BookingAddress.Source.Pickup ? Core.Resources.Strings.BookAddressFrom : Core.Resources.Strings.BookAddressTo,
                PlaceHolder = Param.Source == BookingAddress.Source.Pickup ? Core.Resources.Strings.SSearchFromTitle : Core.Resources.Strings.SSearchToTitle,
            };
        }

        /// <summary>
        /// Enters edit mode for the home slot; FavoriteSearch is not None, so the favorite row
        /// hides, and the existing record's ServerId (null when none) is later passed to
        /// InsertFavorite.
        /// </summary>
        private void ShowHomeAddressPage()
        {
            ViewKind = new SearchPageKindViewModel(FavoriteSearch.Home)
            {
                Title = Core.Resources.Strings.SearchAddressHome,
                PlaceHolder = Core.Resources.Strings.SSearchAddressHome,
                AddressHistoryType = AddressHistoryType.Home,
                ServerId = HomeAddressHistory.Model?.ServerId,
            };
        }

        private void ShowWorkAddressPage()
        {
            ViewKind = new SearchPageKindViewModel(FavoriteSearch.Work)
            {
                Title = Core.Resources.Strings.SearchAddressWorking,
                PlaceHolder = Core.Resources.Strings.SSearchAddressWork,
                AddressHistoryType = AddressHistoryType.Work,
                ServerId = WorkAddressHistory.Model?.ServerId,
            };
        }

        private void ShowSchoolAddressPage()
        {
            ViewKind = new SearchPageKindViewModel(FavoriteSearch.School)
            {
                Title = Core.Resources.Strings.SearchAddressSchool,
                PlaceHolder = Core.Resources.Strings.SSearchAddressSchool,
                AddressHistoryType = AddressHistoryType.School,
                ServerId = SchoolAddressHistory.Model?.ServerId,
            };
        }

        /// <summary>
        /// Loads data through _process and starts the auto-complete view. A non-null reloaded
        /// search type replaces the field; values already taken from it in the constructor and
        /// UpdateParam are not recomputed.
        /// </summary>
        public override async void OnCreateView()
        {
            base.OnCreateView();
            _process.LoadDataFirstTime();
            AutoCompleteVm.OnCreateView();
            AutoCompleteVm.ReloadConfig((type =>
            {
                if (type != null)
                {
                    _autoSearchType = type;
                }
            }));
        }

        /// <summary>
        /// Rebuilds both the priority list and all three slots from the given records; null counts
        /// as no records.
        /// </summary>
        public void UpdateSyncFavoriteAddress(List<AddressHistory> addressHistories, bool isError = false)
        {
            // Replaces the whole list rather than merging with earlier records.
            AddressDataSource = addressHistories ?? new List<AddressHistory>();
            GetAddressPriority();
            ShowHomeAddress();
        }

        public override void OnAppearView()
        {
            AutoCompleteVm.OnAppearView();
        }

        public override void OnDisappearView()
        {
            AutoCompleteVm.OnDisappearView();
        }

        /// <summary>
        /// Each slot takes the first record of its type. Display text is the add-address prompt
        /// when none exists; otherwise AddressName when the GET_BY_ADDRESS_NAME setting is true and
        /// the name is not blank, else FormatAddress. Example: a home record with a blank name
        /// shows FormatAddress even with the setting on.
        /// </summary>
        private void ShowHomeAddress()
        {
            var home = AddressDataSource?.FirstOrDefault(c => c.AddressType == AddressHistoryType.Home);
            HomeAddressHistory = new AddressHistoryViewModel
            {
                Model = home,
                AddressType = AddressHistoryType.Home,
                AddressDisplay = home == null ? Core.Resources.Strings.SearchAddAddress :
                    (ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME", false) && !string.IsNullOrWhiteSpace(home.AddressName)) ? home.AddressName : home.FormatAddress,
                Text = Core.Resources.Strings.SearchAddressHome,
                AddCommand = new DelegateCommand(AddHomeAddress),
                EditCommand = new DelegateCommand(ShowHomeAddressPage),
                RemoveCommand = new DelegateCommand(() =>
                {
                    // Removes the record through _process and clears the slot's display;
                    // AddressDataSource keeps the record until the next full refresh.
                    _process.Remove(HomeAddressHistory.Model);
                    HomeAddressHistory.RemoveAddress(Core.Resources.Strings.AddressHomeEmpty);
                })
            };
            var work = AddressDataSource?.FirstOrDefault(c => c.AddressType == AddressHistoryType.Work);
            WorkAddressHistory = new AddressHistoryViewModel
            {
                Model = work,
                AddressType = AddressHistoryType.Work,
                AddressDisplay = work == null ? Core.Resources.Strings.SearchAddAddress :
                    (ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME", false) && !string.IsNullOrWhiteSpace(work.AddressName)) ? work.AddressName : work.FormatAddress,
                Text = Core.Resources.Strings.SearchAddressWorking,
                AddCommand = new DelegateCommand(AddWorkAddress),
                EditCommand = new DelegateCommand(ShowWorkAddressPage),
                RemoveCommand = new DelegateCommand(() =>
                {
                    _process.Remove(WorkAddressHistory.Model);
                    WorkAddressHistory.RemoveAddress(Core.Resources.Strings.AddressWorkEmpty);
                })
            };
            var school = AddressDataSource?.FirstOrDefault(c => c.AddressType == AddressHistoryType.School);
            SchoolAddressHistory = new AddressHistoryViewModel
            {
                Model = school,
                AddressType = AddressHistoryType.School,
                AddressDisplay = school == null ? Core.Resources.Strings.SearchAddAddress :
                    (ConfigParam.GetBoolean("GET_BY_ADDRESS_NAME", false) && !string.IsNullOrWhiteSpace(school.AddressName)) ? school.AddressName : school.FormatAddress,
                Text = Core.Resources.Strings.SearchAddressSchool,
                AddCommand = new DelegateCommand(AddSchoolAddress),
                EditCommand = new DelegateCommand(ShowSchoolAddressPage),
                RemoveCommand = new DelegateCommand(() =>
                {
                    _process.Remove(SchoolAddressHistory.Model);
                    SchoolAddressHistory.RemoveAddress(Core.Resources.Strings.AddressSchoolEmpty);
                })
            };
        }

        /// <summary>
        /// Keeps records with a non-blank formatted address whose coordinates Utils.IsOrigin
        /// rejects. History entries come first, favorites after, each group newest UpdateDate
        /// first. Example: two history and one favorite entry give three rows, HeightRequest 180,
        /// visible; none gives height 0 and hidden.
        /// </summary>
        private void GetAddressPriority()
        {
            // A null source yields an empty, hidden list.
            if (AddressDataSource == null)
            {
                AddressHistoryPriority = new SfListViewViewModel<AddressHistoryViewModel>(OnSelectedHistoryAndNearBy)
                {
                    DataSet = new ObservableCollection<AddressHistoryViewModel>(),
                    IsVisible = false,
                };
                return;
            }

            var nearBy = AddressDataSource
                .Where(c => c.AddressType == AddressHistoryType.Favorite && !string.IsNullOrWhiteSpace(c.FormatAddress))
                .Where(c => Utils.IsOrigin((double)c.AddressLatitude, (double)c.AddressLongitude) == false)
                .OrderByDescending(c => c.UpdateDate).Select(c => new AddressHistoryViewModel(c));

            var histories = AddressDataSource.Where(c => c.AddressType == AddressHistoryType.History &&
                                                         !string.IsNullOrWhiteSpace(c.FormatAddress))
                .Where(c => Utils.IsOrigin((double)c.AddressLatitude, (double)c.AddressLongitude) == false)
                .OrderByDescending(c => c.UpdateDate).Select(c => new AddressHistoryViewModel(c)).ToList();

            // Favorites are appended after all history entries, so the order within each group is
            // kept.
            histories.AddRange(nearBy);

            AddressHistoryPriority = new SfListViewViewModel<AddressHistoryViewModel>(OnSelectedHistoryAndNearBy)
            {
                DataSet = histories.ToObservableCollection(),
                HeightRequest = histories.Count * 60,
                IsVisible = histories.Count > 0,
            };
        }

        private void OnBack()
        {
            Param.Back?.Invoke();
        }

        /// <summary>
        /// Closes the keyboard before opening the gym picker with this page's source, addresses and
        /// current mode.
        /// </summary>
        private void SelectGymAddress()
        {
            NativeHelperService.Current.CloseKeyboard();
            PageMap.NavigationNextPage.SelectGymAddress(new SearchAddressPageParams
            {
                CurrentAddress = Param.CurrentAddress,
                DefaultAddress = Param.DefaultAddress,
                Source = Param.Source,
                FavoriteSearch = ViewKind.FavoriteSearch,
                Title = ViewKind.Title,
                Back = () =>
                {
                    // Back from the gym page pops the current page and then the modal stack.
                    PageMap.Back();
                    PageMap.Navigation.PopModalAsync();
                },
                HandleAddress = (address, s) =>
                {
                    // Unlike the other pick paths, this one forwards the address before storing
                    // it.
                    Param.HandleAddress?.Invoke(address, AutoCompleteVm.SearchText.Text);
                    _process.InsertFavorite(address, ViewKind.AddressHistoryType, ViewKind.ServerId);
                }
            });
        }

        /// <summary>
        /// Reacts only to taps on record items, so header or footer taps are ignored.
        /// </summary>
        private async void OnSelectedAddress(object obj)
        {
            if (!(obj is Syncfusion.ListView.XForms.ItemTappedEventArgs args) || args.ItemType != ItemType.Record) return;
            // The place lookup gets the result of Clone, not the tapped list item.
            var selectedAddress = (BaAddress)((BaAddress)args.ItemData).Clone();
            var address = await AutoCompleteVm.GetPlaceDetail(selectedAddress);

            // No place detail: a toast is shown and nothing is stored or forwarded.
            if (address == null)
            {
                Toast.Show(Core.Resources.Strings.AddressNotLocation);
                return;
            }

            // CustomName comes from the slot type for the current mode; a null TryGet result
            // leaves it null.
            var customName = SearchUtils.AddressTypeNameDic
                .TryGet(SearchUtils.ToAddressHistoryType(ViewKind.FavoriteSearch))?.AddressTypeName;
            address.CustomName = customName;
            _process.InsertFavorite(address, ViewKind.AddressHistoryType, ViewKind.ServerId);
            OnBack();
            Param.HandleAddress?.Invoke(address, AutoCompleteVm.SearchText.Text);
        }

        /// <summary>
        /// A null tap is ignored; the record is wrapped in a new BaAddress and stored with the
        /// current mode's type and server id before forwarding.
        /// </summary>
        private void OnSelectedHistoryAndNearBy(AddressHistoryViewModel addressHistoryViewModel)
        {
            if (addressHistoryViewModel == null) return;
            var address = new BaAddress(addressHistoryViewModel.Model);
            _process.InsertFavorite(address, ViewKind.AddressHistoryType, ViewKind.ServerId);
            OnBack();
            Param.HandleAddress?.Invoke(address, AutoCompleteVm.SearchText.Text);
        }

        /// <summary>
        /// Flips the record between History and Favorite; other types stay unchanged but are still
        /// sent to _process.Update before the list is rebuilt.
        /// </summary>
        private void OnChangeFavoriteAddressHistory(AddressHistoryViewModel data)
        {
            IsRefreshListView = true;
            if (data.Model.AddressType == AddressHistoryType.History)
            {
                data.Model.AddressType = AddressHistoryType.Favorite;
            }
            else if (data.Model.AddressType == AddressHistoryType.Favorite)
            {
                data.Model.AddressType = AddressHistoryType.History;
            }
            _process.Update(data.Model);
            GetAddressPriority();
            IsRefreshListView = false;
        }

        /// <summary>
        /// The record is dropped from the in-memory list before the rebuild so it disappears at
        /// once; it is also removed through _process and deleted from AddressHistoryDao by Id.
        /// </summary>
        private void OnRemoveAddressHistory(AddressHistoryViewModel data)
        {
            IsRefreshListView = true;
            AddressDataSource?.Remove(data.Model);
            _process.Remove(data.Model);
            AddressHistoryDao.Delete(data.Model.Id);
            GetAddressPriority();
            IsRefreshListView = false;
        }

        /// <summary>
        /// An empty slot switches the page into home edit mode; a filled slot is forwarded at once
        /// without being stored again.
        /// </summary>
        private void AddHomeAddress()
        {
            if (HomeAddressHistory.Model == null)
            {
                ShowHomeAddressPage();
                return;
            }
            OnBack();
            Param.HandleAddress?.Invoke(SearchUtils.ConvertAddress(HomeAddressHistory.Model), AutoCompleteVm.SearchText.Text);
        }

        /// <summary>
        /// Same as the home slot, for work.
        /// </summary>
        private void AddWorkAddress()
        {
            if (WorkAddressHistory.Model == null)
            {
                ShowWorkAddressPage();
                return;
            }
            OnBack();
            Param.HandleAddress?.Invoke(SearchUtils.ConvertAddress(WorkAddressHistory.Model), AutoCompleteVm.SearchText.Text);
        }

        /// <summary>
        /// Same as the home slot, for school.
        /// </summary>
        private void AddSchoolAddress()
        {
            if (SchoolAddressHistory.Model == null)
            {
                ShowSchoolAddressPage();
                return;
            }

            OnBack();
            Param.HandleAddress?.Invoke(SearchUtils.ConvertAddress(SchoolAddressHistory.Model), AutoCompleteVm.SearchText.Text);
        }
    }
}
