/*
 * Lets the user pick a pickup or destination address by moving a map and choosing from nearby
 * addresses. UpdateParam must run first: it sets the titles, the marker style, the starting camera
 * position and MapManager, which every later call uses. Address handling runs through
 * _gpsLoadedProcess in two stages. GpsLoadedProcess handles the first position and then swaps
 * itself for GpsChangeMapProcess, which looks up nearby addresses each time the camera comes to
 * rest far enough from the last known point. Results fill SfListView and the map markers, and
 * confirming passes the selected entry back through Param.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Shared.Business.Base;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.PartnerComponents.RalreRio.Booking;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Http;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.Log;
using Shared.Core.MapUtils;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Map = Xamarin.Forms.GoogleMaps.Map;
using Color = Xamarin.Forms.Color;

namespace Shared.Business.Components.Search.OnMap
{
    public class SearchAddressOnMapModalV2ViewModel : BaseViewModel
    {
        /// <summary>
        /// Null until UpdateParam runs; the title logic, the "my location" fallback and the confirm
        /// step all read it.
        /// </summary>
        public SearchAddressPageParams Param { private get; set; }

        public DelegateCommand TapMyLocationCommand { get; set; }

        public DelegateCommand ConfirmAddressCommand { get; set; }

        private Position _myLocation;

        private string _headerTitle;

        private string _confirmTitle;

        private ImageViewModel _centerImage;

        /// <summary>
        /// Gates ConfirmAddressCommand: set to false when a camera move starts a new lookup, and
        /// back to true when the lookup finishes, whether it succeeded or failed.
        /// </summary>
        private bool _isReadyAddress;

        private Color _iconColor;

        /// <summary>
        /// Starts as the base GpsLoadedProcess, whose MoveCamera does nothing, and is replaced once
        /// by a GpsChangeMapProcess after the first position is handled; list taps and lookup
        /// results move the camera through whichever instance is current.
        /// </summary>
        private GpsLoadedProcess _gpsLoadedProcess;

        public bool IsReadyAddress
        {
            get { return _isReadyAddress; }
            set { SetProperty(ref _isReadyAddress, value); }
        }

        /// <summary>
        /// Marks the click as handled to suppress the map's default pin behaviour; only pins whose
        /// Tag casts to CfAddressVm select a list item.
        /// </summary>
        public Action<object, PinClickedEventArgs> OnPinClickedAction { get; set; }

        public SfListViewViewModel<CfAddressVm> SfListView { get; set; }

        public Position MyLocation
        {
            get => _myLocation;
            set => SetProperty(ref _myLocation, value);
        }

        public string HeaderTitle
        {
            get => _headerTitle;
            set => SetProperty(ref _headerTitle, value);
        }

        public string ConfirmTitle
        {
            get => _confirmTitle;
            set => SetProperty(ref _confirmTitle, value);
        }

        public ImageViewModel CenterImage
        {
            get => _centerImage;
            set => SetProperty(ref _centerImage, value);
        }

        public Color IconColor
        {
            get => _iconColor;
            set => SetProperty(ref _iconColor, value);
        }

        private string _searchNearByTitle;

        public string SearchNearByTitle
        {
            get => _searchNearByTitle;
            set => SetProperty(ref _searchNearByTitle, value);
        }

        /// <summary>
        /// Assigned from the map view in UpdateParam; OnCreateView and both process classes
        /// dereference it, so UpdateParam must come first.
        /// </summary>
        private MapManager MapManager { get; set; }

        public double MapZoom { get; private set; }

        public SearchAddressOnMapModalV2ViewModel()
        {
            TapMyLocationCommand =
                new DelegateCommand(TapMyLocationExecute, 500);
            ConfirmAddressCommand = new DelegateCommand(TappedConfirmAddress, 2000);
            // Starts with an empty collection so that selection, height and confirm code can
            // iterate DataSet before the first lookup returns.
            SfListView = new SfListViewViewModel<CfAddressVm>(ItemTappedExecute, 500)
            {
                DataSet = new ObservableCollection<CfAddressVm>()
            };
            OnPinClickedAction = (_, evtArgs) =>
            {
                evtArgs.Handled = true;
                if (evtArgs.Pin?.Tag?.CastObject<CfAddressVm>() is { } item)
                {
                    ItemTappedExecute(item);
                }
            };
            // The process reads MapZoom and MapManager through the view model only when it is
            // used, so it can be built before UpdateParam sets them.
            _gpsLoadedProcess = new GpsLoadedProcess(this);
        }

        public void UpdateParam(SearchAddressPageParams pageParams, MapView xMap)
        {
            Param = pageParams;
            SearchNearByTitle = Param.Source == SourceSearch.From
                ? Strings.ChoosePickupPoint
                : Strings.ChooseDstPoint;
            var isFromAddress = Param.Source == SourceSearch.From;
            if (Param.FavoriteSearch == FavoriteSearch.None)
            {
                if (isFromAddress)
                {
                    HeaderTitle = Strings.BookAddressFrom;
                    ConfirmTitle = Strings.SearchAddressToConfirmFrom;
                    SetFromResource();
                }
                else
                {
                    HeaderTitle = Strings.BookAddressTo;
                    ConfirmTitle = Strings.SearchAddressToConfirmTo;
                    SetEndResource();
                }
            }
            else
            {
                // For favourite searches the header is the AddressTypeName of the first dictionary
                // entry whose FavoriteSearch matches, falling back to the home-address string when
                // none matches.
                HeaderTitle = SearchUtils.AddressTypeNameDic
                    .Select(pair => pair.Value)
                    .FirstOrDefault(pair => pair.FavoriteSearch == Param.FavoriteSearch)
                    ?.AddressTypeName ?? Strings.SearchAddressHome;
                ConfirmTitle = Strings.BookConfirmScheduleButton;
                if (isFromAddress)
                {
                    SetFromResource();
                }
                else
                {
                    SetEndResource();
                }
            }

            MapZoom = Config.ConfigParam.GetZoomMap().Zoom;
            Position position;
            // Start position priority: a set, non-origin current address; otherwise the session
            // location when it is known; otherwise a non-origin default address; otherwise
            // Constants.DefaultLocation. For example, no current address and no session fix but a
            // default address gives the default address's coordinates.
            if (Param.CurrentAddress == null || Param.CurrentAddress.IsOrigin())
            {
                if (SessionStore.IsOrigin())
                {
                    if (Param.DefaultAddress == null || Param.DefaultAddress.IsOrigin())
                    {
                        position = Constants.DefaultLocation;
                    }
                    else
                    {
                        position = new Position(Param.DefaultAddress.Lat, Param.DefaultAddress.Lng);
                    }
                }
                else
                {
                    position = SessionStore.CurrentLocation;
                }
            }
            else
            {
                position = new Position(Param.CurrentAddress.Lat, Param.CurrentAddress.Lng);
            }

            // Set as initial values so the map opens at this point; OnCreateView later reads this
            // camera target back.
            xMap.InitialPosition = position;
            xMap.InitialZoom = MapZoom;
            MapManager = xMap.MapManager;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Hands the current camera target to the first-stage process, which falls back to the
            // session location or waits for GPS when the target is the origin.
            _gpsLoadedProcess.LoadGps(MapManager.MapView.CameraPosition.Target);
        }

        private void OnLoadPositionSucceed()
        {
            // From here on, camera-idle events drive address lookups.
            _gpsLoadedProcess = new GpsChangeMapProcess(this);
        }

        public class GpsLoadedProcess
        {
            protected readonly SearchAddressOnMapModalV2ViewModel Vm;

            public double MapZoom => Vm.MapZoom;

            public GpsLoadedProcess(SearchAddressOnMapModalV2ViewModel vm)
            {
                Vm = vm;
            }

            public void LoadGps(Position position)
            {
                // An origin camera target means no usable map position, so the session location is
                // tried next and GPS is waited for only when that is also unknown.
                if (position.IsOrigin())
                {
                    if (!SessionStore.IsOrigin())
                    {
                        GetPositionSucceed(SessionStore.CurrentLat, SessionStore.CurrentLng);
                    }
                    else
                    {
                        WaitGps();
                    }
                }
                else
                {
                    GetPositionSucceed(position.Latitude, position.Longitude);
                }
            }

            private void WaitGps()
            {
                // The callback's flag reports whether a fix arrived; SessionStore.IsOrigin is
                // passed as the condition to wait on.
                new WaitGps().Start(
                    async isSucceed =>
                    {
                        if (isSucceed)
                        {
                            GetPositionSucceed(SessionStore.CurrentLat, SessionStore.CurrentLng);
                        }
                        else
                        {
                            // On failure the map is still positioned at the default location and a
                            // lookup runs there before the popup appears; its retry action
                            // restarts the app.
                            GetPositionSucceed(
                                Constants.DefaultLocation.Latitude,
                                Constants.DefaultLocation.Longitude);
                            await PairDialog.Get()
                                .SetCloseWhenBackgroundIsClicked(false)
                                .SetCancelLabel(Strings.BtnRetry)
                                .SetCancelAction(popup => PageMap.RestartApp())
                                .SetAcceptLabel(Strings.SelectAddress)
                                .ShowView(new UpdateLocationPopup());
                        }
                    }, SessionStore.IsOrigin);
            }

            private void GetPositionSucceed(double currentLat, double currentLng)
            {
                // Moves the camera, starts the lookup and switches stages. GetAddressFromLocation
                // is async void and is not awaited, so if the request is still pending when the
                // stage switch happens, its result reaches GpsChangeMapProcess.
                Vm.MapManager.MoveCameraToMyLocation(
                    currentLat, currentLng, zoom: MapZoom);
                Vm.GetAddressFromLocation(new Position(currentLat, currentLng));
                Task.Delay(500);
                Vm.OnLoadPositionSucceed();
            }

            /// <summary>
            /// No-op in the first stage, so camera moves requested before the first position is
            /// handled are dropped.
            /// </summary>
            public virtual void MoveCamera(double lat, double lng, bool isUpdateAddress = false)
            {
            }
        }

        public class GpsChangeMapProcess : GpsLoadedProcess
        {
            /// <summary>
            /// The last target the camera was sent to or settled at; idle events within 5 m of it
            /// are treated as the same place.
            /// </summary>
            private Position? _lastPosition;

            private Map MapView => Vm.MapManager.MapView;

            /// <summary>
            /// Starts locked so that the first camera-idle after the stage switch, caused by
            /// GetPositionSucceed's own move, does not trigger a second lookup.
            /// </summary>
            private bool _lockCameraIdled = true;

            public GpsChangeMapProcess(SearchAddressOnMapModalV2ViewModel vm) : base(vm)
            {
                // Removing the handler before adding it keeps this instance subscribed only once.
                MapView.CameraIdled -= MapViewOnCameraIdled;
                MapView.CameraIdled += MapViewOnCameraIdled;
            }

            /// <summary>
            /// Di chuyển camera
            /// </summary>
            /// <param name="lat"></param>
            /// <param name="lng"></param>
            /// <param name="isUpdateAddress">Có cần loadgps để update address ko</param>
            public override void MoveCamera(double lat, double lng, bool isUpdateAddress = false)
            {
                // The target is recorded before moving, so the idle event the move produces lands
                // within 5 m of it and is ignored.
                _lastPosition = new Position(lat, lng);
                if (isUpdateAddress)
                {
                    MoveCameraWithUpdateAddress(lat, lng);
                }
                else
                {
                    MoveCameraNotUpdateAddress(lat, lng);
                }
            }

            private void MoveCameraNotUpdateAddress(double lat, double lng)
            {
                // Locked: the idle that follows this move must not start a lookup.
                _lockCameraIdled = true;
                Vm.MapManager.MoveCameraToMyLocation(lat, lng, zoom: MapZoom);
            }

            private void MoveCameraWithUpdateAddress(double lat, double lng)
            {
                // Unlocked: the next idle event far enough from _lastPosition will start a lookup.
                _lockCameraIdled = false;
                Vm.MapManager.MoveCameraToMyLocation(lat, lng, zoom: MapZoom);
            }

            private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
            {
                if (e?.Position == null) return;
                MapViewOnCameraIdled(e.Position.Target);
            }

            public void MapViewOnCameraIdled(Position e)
            {
                // Distance is in metres. For example, after a list tap sends the camera to an
                // item, the idle position is about 0 m from _lastPosition, so the lock is cleared
                // and nothing reloads. Dragging the map 200 m away passes this check, and a lookup
                // runs unless the lock is set.
                if (_lastPosition != null)
                {
                    var distanceTwoPoint = SphericalUtil.ComputeDistanceBetween(e.Latitude, e.Longitude,
                        _lastPosition.Value.Latitude,
                        _lastPosition.Value.Longitude);
                    //"De chuyen camera 2 bước nhỏ hơn 5M" => ignore update location
                    if (distanceTwoPoint < 5)
                    {
                        _lockCameraIdled = false;
                        return;
                    }
                }

                // Updated before the lock check so a locked idle still becomes the new reference
                // point.
                _lastPosition = new Position(e);
                if (_lockCameraIdled)
                {
                    _lockCameraIdled = false;
                    return;
                }

                // Blocks confirmation until the new lookup's OnFinish sets the flag again.
                Vm.IsReadyAddress = false;
                Vm.GetAddressFromLocation(e);
            }
        }

        private async void TapMyLocationExecute()
        {
            // With no session location, it waits for a fused fix and stores it. If that fails, it
            // falls back to the default address or Constants.DefaultLocation and shows a toast.
            // Any of these camera moves can fire CameraIdled and start a lookup in the second
            // stage.
            if (SessionStore.IsOrigin())
            {
                var locationGet = await FuseLocationService.GetLocationWaitingAsync();
                if (!locationGet.IsOrigin())
                {
                    SessionStore.LastLocation = locationGet;
                    MapManager.MoveCameraToMyLocation(
                        SessionStore.CurrentLat,
                        SessionStore.CurrentLng);
                }
                else
                {
                    if (Param.DefaultAddress == null || Param.DefaultAddress.IsOrigin())
                    {
                        MapManager.MoveCameraToMyLocation(Constants.DefaultLocation);
                    }
                    else
                    {
                        MapManager.MoveCameraToMyLocation(Param.DefaultAddress.Lat, Param.DefaultAddress.Lng);
                    }

                    Toast.Show(Strings.AddressNotLocation, ToastDuration.LONG);
                }
            }
            else
            {
                MapManager.MoveCameraToMyLocation(
                    SessionStore.CurrentLat,
                    SessionStore.CurrentLng);
            }
        }

        private void ItemTappedExecute(CfAddressVm selectedItem)
        {
            // A re-tap of the selected item is ignored; otherwise every other item is cleared
            // first, so at most one entry is selected for TappedConfirmAddress.
            if (selectedItem.IsSelected) return;
            SfListView.DataSet.ForEach(item => { item.IsSelected = false; });
            selectedItem.IsSelected = true;
            _gpsLoadedProcess.MoveCamera(selectedItem.Lat, selectedItem.Lng);
        }

        private void UpdateHeight()
        {
            // Fewer than three rows sizes the list exactly: for example, an ItemSize of 60 with 2
            // items gives 120. Three or more rows cap it at 2.5 rows, so 150.
            if (SfListView.DataSet.Count < 3)
            {
                SfListView.HeightRequest = SfListView.ItemSize * SfListView.DataSet.Count;
            }
            else
            {
                SfListView.HeightRequest = SfListView.ItemSize * 2.5;
            }

            Logger.Debug($"DstAddress sfList Height ===> {SfListView.HeightRequest}");
        }

        private async void GetAddressFromLocation(Position position)
        {
            // Coordinates are converted with Float() for the request; the no-result entry reuses
            // these converted values.
            var request = new GetAddressNearbyRequest
            {
                Lat = position.Latitude.Float(),
                Lng = position.Longitude.Float()
            };
            var controller = new GetAddressNearbyController();
            await controller.OnSubscribe(request)
                .IsError(response =>
                {
                    // The response counts as an error when Data or Models is null, because the
                    // null-conditional chain yields null and null != false. It also counts as an
                    // error when no address passes IsAvailable.
                    return response.Data?.Models?.Where(address => address.IsAvailable()).Empty() != false;
                })
                .OnError((_, serialize) =>
                {
                    // Replaces the list with a single unselected "no address" entry at the
                    // requested point, so confirming shows the "please enter" toast.
                    UpdateAddressNoResult(new AddressWithId
                        { Lat = request.Lat, Lng = request.Lng });
                })
                .OnFinish(() => { IsReadyAddress = true; })
                .OnComplete(response =>
                {
                    // A new collection replaces the old one. The first available address is
                    // preselected and the camera moves to it without a reload, because
                    // MoveCamera's isUpdateAddress defaults to false.
                    SfListView.DataSet = response.Models
                        .Where(address => address.IsAvailable())
                        .Select(address => new CfAddressVm(address))
                        .ToObservableCollection();
                    var firstOrDefault = SfListView.DataSet.FirstOrDefault();
                    if (firstOrDefault != null)
                    {
                        firstOrDefault.IsSelected = true;
                        _gpsLoadedProcess.MoveCamera(firstOrDefault.Lat, firstOrDefault.Lng);
                    }

                    UpdateHeight();
                    DrawMapAndMove();
                });
        }

        private void DrawMapAndMove()
        {
            // Clears the old markers and draws one per list entry, passing the entry itself to the
            // marker call.
            MapManager.Clear();
            Logger.Debug($"Count List ===> {SfListView.DataSet.Count}");
            SfListView.DataSet.ForEach(item => { MapManager.DrawPickupMarker(item.Lat, item.Lng, item); });
        }

        private void UpdateAddressNoResult(AddressWithId address)
        {
            // Mutates the passed address so the placeholder entry displays the "no address" text.
            address.FormattedAddress = Strings.NoAddress;
            var addressVmNoResult = new CfAddressVm(address)
            {
                IsSelected = false
            };
            // Ensures a collection exists before clearing it, in case DataSet was set to null
            // elsewhere.
            SfListView.DataSet ??= new ObservableCollection<CfAddressVm>();
            SfListView.DataSet.Clear();
            SfListView.DataSet.Add(addressVmNoResult);
        }

        private void TappedConfirmAddress()
        {
            // Ignored while a lookup is pending, so a stale selection cannot be confirmed.
            if (!IsReadyAddress) return;

            var dataSelected = SfListView.DataSet.FirstOrDefault(vm => vm.IsSelected);
            if (dataSelected == null)
            {
                Toast.Show(Strings.PleaseEnterAddress);
                return;
            }

            // A name is looked up only through the favourite type's history key; for a
            // non-favourite search it may resolve to nothing, leaving CustomName null.
            var customName = SearchUtils.AddressTypeNameDic
                .TryGet(SearchUtils.ToAddressHistoryType(Param.FavoriteSearch))?.AddressTypeName;

            var address = new BaAddress
            {
                FormattedAddress = dataSelected.FormattedAddress,
                Name = dataSelected.Name,
                Lat = dataSelected.Lat,
                Lng = dataSelected.Lng,
                CustomName = customName
            };
            // The modal is closed before the address is handed on; the second argument is always
            // an empty string here.
            Param.Back();
            Param.HandleAddress(address, string.Empty);
        }

        private void SetFromResource()
        {
            // Pickup style: primary colour and the start marker, tinted only when
            // Constants.IsMarkerTintColor is set.
            IconColor = Colors.Primary;
            CenterImage = new ImageViewModel
            {
                Source = Images.IcMarkerStart,
                TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent
            };
        }

        private void SetEndResource()
        {
            // Destination style: secondary colour and the end marker, with the same tint rule.
            IconColor = Colors.Second;
            CenterImage = new ImageViewModel()
            {
                Source = Images.IcMarkerEnd,
                TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent
            };
        }
    }
}
