/*
 * A view model for a modal in which the user picks a point on a map or through text search and
 * saves it as a named favourite address. UpdateParam must run first. It stores the caller's
 * parameters, sets the name, icons and header from the address history type, and chooses the start
 * point and zoom. It also takes the map's MapManager. OnCreateView then hooks camera-idle events
 * and centres the camera. GymPosition is the shared chosen point: camera idles and tapped search
 * results change it, reverse geocoding fills the search text and maybe the name, and confirming
 * turns it into a BaAddress for Param.HandleAddress.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Shared.Business.Base;
using Shared.Business.Components.Search;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Components.HighlightLocation
{
    public class AddFavouriteLocationModalViewModel : BaseViewModel
    {
        public AutoCompleteViewModel AutoCompleteVm { get; set; }
        /// <summary>
        /// Set only through UpdateParam; the commands and handlers dereference Param without null
        /// checks, so UpdateParam has to run before any of them fire.
        /// </summary>
        public AddFavouriteLocationParams Param { private get; set; }
        private Position _myLocation;
        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand ConfirmAddressCommand { get; set; }
        public DelegateCommand DeleteAddressCommand { get; set; }
        public DelegateCommand BackCommand { get; set; }
        public DelegateCommand ChangeSearchTypeCommand { get; set; }
        public ViewViewModel DeleteLocationNameViewModel { get; set; }
        public DelegateCommand<object> ItemTapCommand { get; set; }
        public DelegateCommand FocusedCommand { get; set; }
        /// <summary>
        /// Place name from the last search result that resolved to details; it becomes
        /// BaAddress.Name on confirm and stays as it was when the point is picked only by moving
        /// the map.
        /// </summary>
        private string _originalName = string.Empty;
        /// <summary>
        /// Lets the first camera idle after UpdateParam be skipped when the search text already
        /// holds a prefilled address, so that address is not replaced by a reverse-geocoded one.
        /// </summary>
        private bool _isFirstTime = true;
        public Position MyLocation
        {
            get => _myLocation;
            set => SetProperty(ref _myLocation, value);
        }
        
        private string _headerTitle;
        public string HeaderTitle
        {
            get => _headerTitle;
            set => SetProperty(ref _headerTitle, value);
        }
        
        private string _confirmTitle;

        public string ConfirmTitle
        {
            get => _confirmTitle;
            set => SetProperty(ref _confirmTitle, value);
        }

        private EntryViewModel<string> _customName;
        /// <summary>
        /// The currently chosen point; the confirm step reads its latitude and longitude.
        /// </summary>
        private Position GymPosition;

        public EntryViewModel<string> CustomName
        {
            get => _customName;
            set => SetProperty(ref _customName, value);
        }

        private bool _showActionConfirm = true;

        public bool ShowActionConfirm
        {
            get => _showActionConfirm;
            set => SetProperty(ref _showActionConfirm, value);
        }

        private ImageViewModel _centerImage;
        public ImageViewModel CenterImage
        {
            get => _centerImage;
            set => SetProperty(ref _centerImage, value);
        }

        private Color _iconColor;
        public Color IconColor
        {
            get => _iconColor;
            set => SetProperty(ref _iconColor, value);
        }

        private bool _isLocationNameEditable;
        public bool IsLocationNameEditable
        {
            get => _isLocationNameEditable;
            set => SetProperty(ref _isLocationNameEditable, value);
        }

        private bool _isVisibleSearchResult;
        public bool IsVisibleSearchResult
        {
            get => _isVisibleSearchResult;
            set => SetProperty(ref _isVisibleSearchResult, value);
        }

        private bool _isVisibleDelete;
        public bool IsVisibleDelete
        {
            get => _isVisibleDelete;
            set => SetProperty(ref _isVisibleDelete, value);
        }

        private bool _isCustomLocationName;
        public bool IsCustomLocationName
        {
            get => _isCustomLocationName;
            set => SetProperty(ref _isCustomLocationName, value);
        }

        private string _searchTypeIcon;
        public string SearchTypeIcon
        {
            get => _searchTypeIcon;
            set => SetProperty(ref _searchTypeIcon, value);
        }
        
        private AutoSearchType _autoSearchType;

        private string _addressTypeIcon;
        public string AddressTypeIcon
        {
            get => _addressTypeIcon;
            set => SetProperty(ref _addressTypeIcon, value);
        }
        
        private JEntry SearchTextEntry { get; set; }
        public MapManager MapManager { get; set; }

        public AddFavouriteLocationModalViewModel()
        {
            // Read once here and handed to the autocomplete view model; OnCreateView may replace
            // the field through ReloadConfig.
            _autoSearchType = ConfigParam.GetAutoSearchType();
            TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute);
            ConfirmAddressCommand = new DelegateCommand(TappedConfirmAddress);
            DeleteAddressCommand = new DelegateCommand(DeleteFavouriteAddressExecute);
            BackCommand = new DelegateCommand(() => { BackButtonPressed(); });
            FocusedCommand = new DelegateCommand(ChangeToSearchByText);
            ChangeSearchTypeCommand = new DelegateCommand(ChangeSearchTypeExecute);
            ItemTapCommand = new DelegateCommand<object>(OnSelectedAddress);
            SearchTypeIcon = "\uF5A0";
            // Autocomplete is gated by ShouldUseAutoComplete, so address lookups only happen while
            // text-search mode is visible.
            AutoCompleteVm = new AutoCompleteViewModel(new AutoCompleteParam()
            {
                Config = _autoSearchType,
                OnTextChangeFinished = OnTextChangeFinishedExecute,
                ShouldSearchAddress = ShouldUseAutoComplete
            });
            DeleteLocationNameViewModel = new ViewViewModel(DeleteLocationNameExecute);
            CustomName = new EntryViewModel<string>();
        }

        /// <summary>
        /// Precondition for OnCreateView, which relies on MapManager and GymPosition set here.
        /// </summary>
        public void UpdateParam(AddFavouriteLocationParams pageParams, MapView xMap, JEntry entry)
        {
            Param = pageParams;
            SearchTextEntry = entry;
            // The delete button appears only when the caller supplies a delete callback.
            if (Param.DeleteAddressCallback != null)
            {
                IsVisibleDelete = true;    
            }
            else
            {
                IsVisibleDelete = false;
            }

            // The wrapper forwards the picked address but drops the name argument, passing an
            // empty string instead.
            AutoCompleteVm.Param = new SearchAddressPageParams()
            {
                CurrentAddress = Param.CurrentAddress,
                DefaultAddress = Param.DefaultAddress,
                Source = SourceSearch.To,
                FavoriteSearch = Param.FavoriteSearch,
                Back = PageMap.Back,
                HandleAddress = (address, name) =>
                {
                    Param.HandleAddress.Invoke(address, string.Empty);
                }
            };
            
            // Home, work and education entries get a fixed localized name that cannot be edited
            // and has no clear button; any other type starts from the caller's CustomLocationName
            // and stays editable.
            if (Param.AddressHistoryType == AddressHistoryType.HomeAddressHistoryType ||
                Param.AddressHistoryType == AddressHistoryType.WorkingAddressHistoryType ||
                Param.AddressHistoryType == AddressHistoryType.EducationAddressHistoryType )
            {
                if (Param.AddressHistoryType == AddressHistoryType.HomeAddressHistoryType)
                {
                    CustomName.Text = Strings.SearchAddressHome;
                    AddressTypeIcon = "\uF015";
                }
                else if (Param.AddressHistoryType == AddressHistoryType.WorkingAddressHistoryType)
                {
                    CustomName.Text = Strings.SearchAddressWorking;
                    AddressTypeIcon = "\uF0B1";
                }
                else if (Param.AddressHistoryType == AddressHistoryType.EducationAddressHistoryType)
                {
                    CustomName.Text = Strings.SearchAddressSchool;
                    AddressTypeIcon = "\uF549";
                }

                HeaderTitle = CustomName.Text;
                IsLocationNameEditable = false;
                DeleteLocationNameViewModel.IsVisible = false;
            }
            else
            {
                CustomName.Text = Param.CustomLocationName;
                DeleteLocationNameViewModel.IsVisible = true;
                IsLocationNameEditable = true;
                HeaderTitle = Strings.FavoriteLocationDashboard;
                AddressTypeIcon = "\uF005";
            }
            // Picks marker colour and image: the start set for a From search, the end set
            // otherwise.
            if (Param.Source == SourceSearch.From)
            {
                SetFromResource();
            }
            else
            {
                SetEndResource();
            }

            ConfirmTitle = Strings.SavePoint;
            var zoomConfig = ConfigParam.GetZoomMap();
            var iZoom = Utils.iOS ? zoomConfig.iOS : zoomConfig.Android;
            var address = Param.CurrentAddress;
            // Start point order: CurrentAddress if it has a formatted address and non-origin
            // coordinates; else, when the session has no location, DefaultAddress or
            // Constants.DefaultLocation; else the session's current location. Example:
            // CurrentAddress null and a session fix present gives GymPosition =
            // SessionStore.CurrentLocation with empty search text, so geocoding runs below.
            if (address == null || address.IsOrigin() || string.IsNullOrEmpty(address.FormattedAddress))
            {
                if (SessionStore.IsOrigin())
                {
                    var originAddress = Param.DefaultAddress;
                    if (originAddress == null || originAddress.IsOrigin() || string.IsNullOrEmpty(originAddress.FormattedAddress))
                    {
                        GymPosition = Constants.DefaultLocation;
                    }
                    else
                    {
                        GymPosition = new Position(originAddress.Lat, originAddress.Lng);
                        AutoCompleteVm.SearchText.Text = originAddress.FormattedAddress;
                    }
                }
                else
                {
                    GymPosition = SessionStore.CurrentLocation;
                }
            }
            else
            {
                GymPosition = new Position(address.Lat, address.Lng);
                AutoCompleteVm.SearchText.Text = address.FormattedAddress;
            }

            xMap.InitialPosition = GymPosition;
            xMap.InitialZoom = iZoom;
            MapManager = xMap.MapManager;
            // Reset so the first camera idle after this setup goes through the first-time rule
            // again.
            _isFirstTime = true;
            // Reverse geocoding runs only when no address text was prefilled.
            if (string.IsNullOrWhiteSpace(AutoCompleteVm.SearchText.Text))
            {
                GetAddressFromLocation(GymPosition.Latitude, GymPosition.Longitude);
            }
        }

        /// <summary>
        /// async void, so exceptions here cannot be awaited or caught by the caller.
        /// </summary>
        public override async void OnCreateView()
        {
            base.OnCreateView();
            // Removing before adding keeps a single handler if OnCreateView runs more than once.
            MapManager.MapView.CameraIdled -= MapViewOnCameraIdled;
            MapManager.MapView.CameraIdled += MapViewOnCameraIdled;
            await Task.Delay(500);
           
            // Camera moves half a second after the handler is attached; camera idles that follow
            // reach MapViewOnCameraIdled.
            MapManager.MoveCameraToMyLocation(GymPosition.Latitude, GymPosition.Longitude);
            MyLocation = GymPosition;
            
            AutoCompleteVm.ReloadConfig((type) =>
            {
                // A null type from the reload keeps the current search config.
                if(type != null)
                    _autoSearchType = type;
            });
        }

        private bool ShouldUseAutoComplete()
        {
            return IsVisibleSearchResult;
        }
        
        private void DeleteFavouriteAddressExecute()
        {
            // The callback runs before navigating back; nothing is deleted here if the callback is
            // null, but the page still closes.
            Param.DeleteAddressCallback?.Invoke();
            PageMap.Back();
        }

        /// <summary>
        /// Clearing both Text and Model leaves them equal, so the next geocode or search selection
        /// is free to fill the name again.
        /// </summary>
        private void DeleteLocationNameExecute()
        {
            CustomName.Text = string.Empty;
            CustomName.Model = string.Empty;
        }
        
        private void OnTextChangeFinishedExecute(ObservableCollection<BaAddress> baAddresses, bool isRemoveText)
        {
            // Only an empty result caused by removing the text switches to text-search mode and
            // hides the clear button.
            if (baAddresses == null && isRemoveText)
            {
                AutoCompleteVm.DeleteAddressViewModel.IsVisible = false;
                ChangeToSearchByText();
            }
        }

        /// <summary>
        /// Handles back itself in every case: text-search mode returns to map mode, otherwise the
        /// page closes.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (IsVisibleSearchResult)
            {
                ChangeToSearchOnMap();
                return true;
            }
            PageMap.Back();
            return true;
        }
        
        private async void OnSelectedAddress(object obj)
        {
            var arg = obj as Syncfusion.ListView.XForms.ItemTappedEventArgs;
            // Taps on anything other than a record row, such as headers, are ignored.
            if (arg == null || arg.ItemType != ItemType.Record) return;
            var address = (BaAddress) arg.ItemData;
            if(address == null) return;
            var ba = await AutoCompleteVm.GetPlaceDetail(address);
            // When details cannot be resolved a toast is shown and the text, name and point stay
            // as they were.
            if (ba == null)
            {
                Toast.Show(Strings.AddressNotLocation, ToastDuration.Short);
                return;
            }
            AutoCompleteVm.SearchText.Text = address.FormattedAddress;
            _originalName = ba.Name;
            // The name is replaced only if empty or still equal to Model, the last auto-filled
            // value. Example: Text and Model both "A" are replaced by ba.Name; a user edit to
            // "Gym" leaves Text differing from Model and is kept.
            if (string.IsNullOrWhiteSpace(CustomName.Text) ||
                CustomName.Text.Equals(CustomName.Model))
            {
                var threeSegment = ba.Name;
                CustomName.Text = threeSegment;
                CustomName.Model = threeSegment;
                DeleteLocationNameViewModel.IsVisible = !string.IsNullOrWhiteSpace(threeSegment);
            }

            SearchTypeIcon = "\uF5A0";
            // IsVisibleSearchResult is still true here, so the camera idle caused by this move
            // only switches back to map mode and skips geocoding, keeping the selected address
            // text.
            GymPosition = new Position(ba.Lat, ba.Lng);
            MapManager.MoveCenterCamera(ba.Lat, ba.Lng);
        }

        // bấm icon xổ ra input search / ẩn input
        private void ChangeSearchTypeExecute()
        {
            // Toggles between text search and map picking.
            if (!IsVisibleSearchResult)
            {
                ChangeToSearchByText();
            }
            else
            {
                ChangeToSearchOnMap();
            }
        }
        // UI chọn vị trí bằng bản đồ
        private void ChangeToSearchOnMap()
        {
            IsVisibleSearchResult = false;
            SearchTypeIcon = "\uF5A0";
            // Text-search mode cleared the search text, so it is refilled from the current point.
            GetAddressFromLocation(GymPosition.Latitude, GymPosition.Longitude);
        }

        // UI chọn tìm kiếm
        private void ChangeToSearchByText()
        {
            // Clears the search text and focuses the entry stored by UpdateParam before showing
            // the results list.
            SearchTypeIcon = FontAwesome.Search;
            AutoCompleteVm.SearchText.Text = string.Empty;
            SearchTextEntry.Focus();
            IsVisibleSearchResult = true;
        }
        
        /// <summary>
        /// Runs when the map stops moving. Order matters: the first-time skip, then leaving
        /// text-search mode without geocoding, then taking the camera target as the new point.
        /// </summary>
        private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
        {
            if (_isFirstTime && !string.IsNullOrWhiteSpace(AutoCompleteVm.SearchText.Text))
            {
                _isFirstTime = false;
                return;
            }

            _isFirstTime = false;
            if (IsVisibleSearchResult)
            {
                IsVisibleSearchResult = false;
                return;
            }

            // A loading text is shown until GetAddressFromLocation replaces it; a missing camera
            // position shows the lat/lng point text instead.
            AutoCompleteVm.SearchText.Text = Strings.AddressLoadding;
            if (e?.Position == null)
            {
                AutoCompleteVm.SearchText.Text = Strings.BookSearchLatLngPoint;
                return;
            }
            GymPosition = e.Position.Target;
            GetAddressFromLocation(GymPosition.Latitude, GymPosition.Longitude);
        }

        private async void TapMyLocationExecute()
        {
            // With no session location it waits for a fix. Success stores it as LastLocation and
            // moves to the session coordinates; failure recentres on GymPosition and shows a
            // toast. The move's camera idle then updates GymPosition.
            if (SessionStore.IsOrigin())
            {
                var location = await FuseLocationService.GetLocationWaitingAsync();
                if (!location.IsOrigin())
                {
                    SessionStore.LastLocation = location;
                    MapManager.MoveCameraToMyLocation(SessionStore.CurrentLat, SessionStore.CurrentLng);
                }
                else
                {
                    MapManager.MoveCameraToMyLocation(GymPosition.Latitude, GymPosition.Longitude);
                    Toast.Show(Strings.AddressNotLocation, ToastDuration.Short);
                }
            }
            else
            {
                MapManager.MoveCameraToMyLocation(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }
        }

        private void TappedConfirmAddress()
        {
            // Name is checked before address; each failure shows its own toast and saves nothing.
            if (string.IsNullOrWhiteSpace(CustomName.Text))
            {
                Toast.Show(Strings.PleaseEnterLocationName, ToastDuration.Short);
                return;
            }

            if (string.IsNullOrWhiteSpace(AutoCompleteVm.SearchText.Text))
            {
                Toast.Show(Strings.PleaseEnterAddress, ToastDuration.Short);
                return;
            }

            var customName = CustomName.Text;
            // For home, work and education the saved custom name comes from
            // LanguageCultureUtils.JoinStringByKey rather than the shown text.
            if (Param.AddressHistoryType == AddressHistoryType.HomeAddressHistoryType)
            {
                customName = LanguageCultureUtils.JoinStringByKey(nameof(Strings.SearchAddressHome));
            }
            else if (Param.AddressHistoryType == AddressHistoryType.WorkingAddressHistoryType)
            {
                customName = LanguageCultureUtils.JoinStringByKey(nameof(Strings.SearchAddressWorking));
            }
            else if (Param.AddressHistoryType == AddressHistoryType.EducationAddressHistoryType)
            {
                customName = LanguageCultureUtils.JoinStringByKey(nameof(Strings.SearchAddressSchool));
            }
            var baAddress = new BaAddress
            {
                FormattedAddress = AutoCompleteVm.SearchText.Text,
                Name = _originalName,
                CustomName = customName,
                Lat = GymPosition.Latitude.Float(),
                Lng = GymPosition.Longitude.Float(),
            };
            // Param.Back runs before HandleAddress, so the caller's back action happens before it
            // receives the address.
            Param.Back?.Invoke();
            Param.HandleAddress.Invoke(baAddress, "");
            Toast.Show(Strings.SavePointSucceed, ToastDuration.Short);
        }

        private void SetFromResource()
        {
            // Tint is applied only when Constants.IsMarkerTintColor is set; otherwise it is
            // transparent.
            IconColor = Core.Resources.Colors.Primary;
            CenterImage = new ImageViewModel()
            {
                Source = Images.IcMarkerStart,
                TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent
            };
        }
        
        private void SetEndResource()
        {
            // Same as the start set, but with the second colour and the end marker.
            IconColor = Core.Resources.Colors.Second;
            CenterImage = new ImageViewModel()
            {
                Source = Images.IcMarkerEnd,
                TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent
            };
        }
        
        /// <summary>
        /// async void reverse geocoding. Confirm stays hidden while the request is pending. An
        /// error shows the lat/lng point text, while success shows the address or PinPoint when
        /// empty. Both paths show confirm again.
        /// </summary>
        private async void GetAddressFromLocation(double lat, double lng)
        {
            ShowActionConfirm = false;
            var service = new GetAddressController();
            var data = new BaGeocodingRequest()
            {
                Lat = lat.Float(),
                Lng = lng.Float()
            };

            await service.OnSubscribe(data)
                .OnError((i, serialize) =>
                {
                    AutoCompleteVm.SearchText.Text = Strings.BookSearchLatLngPoint;
                    ShowActionConfirm = true;
                })
                .OnComplete((response) =>
                {
                    var address = UiUtils.GetAddress(response);
                    AutoCompleteVm.SearchText.Text =
                        string.IsNullOrWhiteSpace(address) ? Strings.PinPoint : address;
                    // Same overwrite rule as a search selection: a name the user typed, differing
                    // from Model, is kept.
                    if (string.IsNullOrWhiteSpace(CustomName.Text) || CustomName.Text.Equals(CustomName.Model))
                    {
                        var name = UiUtils.GetThreeSegment(response);
                        CustomName.Model = name;
                        CustomName.Text = name;
                    }

                    ShowActionConfirm = true;
                });
        }
    }

    /// <summary>
    /// Caller-supplied settings and callbacks that UpdateParam copies into the view model.
    /// </summary>
    public class AddFavouriteLocationParams
    {
        public SourceSearch Source { get; set; }
        public FavoriteSearch FavoriteSearch { get; set; }
        
        public string Title { get; set; }

        public BaAddress CurrentAddress { get; set; }

        public BaAddress DefaultAddress { get; set; }

        /// <summary>
        /// Receives the saved address and a string argument, which this view model always passes as
        /// empty.
        /// </summary>
        public Action<BaAddress, string> HandleAddress { get; set; }
        
        public Action DeleteAddressCallback { get; set; }

        public Action Back { get; set; }

        public string SearchText { get; set; }

        public int Distance { get; set; }
        
        public AddressHistoryType AddressHistoryType{ get; set; }
        
        public string CustomLocationName { get; set; } 
    }
}
