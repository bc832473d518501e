/*
 * Lets the user pick and confirm a pickup address on a map, feeding the result into the active
 * booking in SessionStore. UpdateParam must run before OnCreateView: it sets the MapManager, the
 * zoom and the camera-idle hook that the GPS process objects rely on. The first fix comes from
 * stored or freshly awaited coordinates and is reverse-geocoded by GetAddressFromLocation into a
 * list of candidates, each drawn as a pin. Until that first lookup finishes, _gpsLoadedProcess is
 * a GpsLoadedProcess whose MoveCamera and camera-idle handlers do nothing. After it, the field
 * holds a GpsChangeMapProcess, so later camera movements re-run the lookup. Confirming writes the
 * chosen address and note to SessionStore.ActiveBooked and hands them to the caller's
 * HandleAddress callback.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Search;
using Shared.Business.Config;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.PartnerComponents.RalreRio.SearchAddressPage;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Http;
using Shared.Connect.Model;
using Shared.Core.MapUtils;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    using Core.Dependency;
    using Core.Extender;
    using Core.Constant;
    using Core;
    using Connect.ApiCore;
    using Core.MVVM;
    using Core.Utilities;
    using Core.JLocation;
    using Core.Dialog;
    using Core.Resources;
    using Core.Log;
    using Syncfusion.DataSource.Extensions;
    using Components.Home.Main;
    using Components.Home.Main.Maps;
    using Xamarin.Forms;
    using Xamarin.Forms.GoogleMaps;
    using Xamarin.Essentials;
    using Map = Xamarin.Forms.GoogleMaps.Map;

    public class ConfirmSourceAddressViewModel : ViewModel
    {
        private Position _myLocation;
        private LabelViewModel<string, string> _note;
        private MapManager _mapManager;
        private bool _isPencilIconVisible;
        /// <summary>
        /// Gates both confirming and opening search: cleared while a camera-idle lookup runs and
        /// set again in the lookup's OnFinish, whether it succeeded or failed.
        /// </summary>
        private bool _isReadyAddress;
        private ConfirmAddressParams Param { get; set; }

        #region ViewModelProperty

        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand ConfirmAddressCommand { get; set; }
        public bool IsPencilIconVisible
        {
            get => _isPencilIconVisible;
            set => SetProperty(ref _isPencilIconVisible, value);
        }

        public bool IsReadyAddress
        {
            get => _isReadyAddress;
            set => SetProperty(ref _isReadyAddress, value);
        }

        public Position MyLocation
        {
            get => _myLocation;
            set => SetProperty(ref _myLocation, value);
        }

        /// <summary>
        /// Holds the currently chosen candidate; Title and Text are the display strings built by
        /// UpdateAddress, with the pickup-point label as fallback.
        /// </summary>
        private LabelLabelViewModel<string, string, CfAddressVm> SourceAddress { get; set; }

        public LabelViewModel<string, string> Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        public MapManager MapManager
        {
            get => _mapManager;
            set => SetProperty(ref _mapManager, value);
        }

        public DelegateCommand OpenNoteModalCommand { get; set; }

        public DelegateCommand BackPressedCommand { get; }

        public DelegateCommand OpenSearchModalCommand { get; }

        public Thickness SafeAreaMargin { get; set; }

        #endregion

        /// <summary>
        /// Marks the pin event as handled and, for pins whose Tag casts to a CfAddressVm, selects
        /// that candidate as if its list row had been tapped.
        /// </summary>
        public Action<object, PinClickedEventArgs> OnPinClickedAction { get; set; }
        public SfListViewViewModel<CfAddressVm> SfListView { get; set; }
        public double ZoomLevelConfig { get; private set; }

        /// <summary>
        /// Swapped from the base no-op process to GpsChangeMapProcess by OnLoadPositionSucceed once
        /// the first address lookup completes.
        /// </summary>
        private GpsLoadedProcess _gpsLoadedProcess;

        private Map MapView => MapManager.MapView;

        public ConfirmSourceAddressViewModel()
        {
            TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute, 500);
            BackPressedCommand = new DelegateCommand(BackPressedExecute, 500);
            OpenSearchModalCommand = new DelegateCommand(OpenSearchModalExecute, 500);
            OpenNoteModalCommand = new DelegateCommand(OpenNoteModalExecute, 500);
            ConfirmAddressCommand = new DelegateCommand(TappedConfirmAddress, 2000);

            SfListView = new SfListViewViewModel<CfAddressVm>(ItemTappedExecute, 500)
            {
                DataSet = new ObservableCollection<CfAddressVm>()
            };

            OnPinClickedAction = (_, evtArgs) =>
            {
                evtArgs.Handled = true;
                var cfAddressVm = evtArgs.Pin?.Tag?.CastObject<CfAddressVm>();
                if (cfAddressVm is not null) ItemTappedExecute(cfAddressVm);
            };
            SourceAddress = new LabelLabelViewModel<string, string, CfAddressVm>
            {
                Model = new CfAddressVm()
            };
            // The Model keeps the real note and the Text shows it; an empty Model with the example
            // string as Text means no note was entered.
            Note = new LabelViewModel<string, string>
            {
                Text = Strings.BookNoteExample,
                Model = string.Empty
            };

            var thickness = NativeHelperService.Current.GetSafeAreaInset();
            SafeAreaMargin = new Thickness(0, thickness.Top, 0, 0);
            _gpsLoadedProcess = new GpsLoadedProcess(this);
        }

        /// <summary>
        /// Must be called before OnCreateView: LoadGps reads MapManager and ZoomLevelConfig through
        /// the view model and would fail without them. The camera-idle handler is detached before
        /// being attached, so calling this again does not fire the handler twice.
        /// </summary>
        public void UpdateParam(ConfirmAddressParams pageParams, Components.Home.Main.Maps.MapView xMap)
        {
            Param = pageParams;
            SourceAddress.Model = new CfAddressVm(new AddressWithId
            {
                Lat = Param.CurrentAddress.Lat,
                Lng = Param.CurrentAddress.Lng
            });
            ZoomLevelConfig = ConfigParam.GetZoomMap().Zoom;
            xMap.InitialPosition = SourceAddress.Model.Position;
            xMap.InitialZoom = ZoomLevelConfig;
            MapManager = xMap.MapManager;
            IsPencilIconVisible = !Param.IsSelectSrcAgain;

            MapView.CameraIdled -= MapViewOnCameraIdled;
            MapView.CameraIdled += MapViewOnCameraIdled;
        }

        public override void OnCreateView()
        {
            _gpsLoadedProcess.LoadGps();
        }

        /// <summary>
        /// Called by GetAddressFromLocation before it selects the first candidate, so that
        /// selection's MoveCamera already reaches GpsChangeMapProcess. Both the selection move and
        /// later user drags then go through the new process.
        /// </summary>
        private void OnLoadPositionSucceed()
        {
            _gpsLoadedProcess = new GpsChangeMapProcess(this);
        }

        /// <summary>
        /// Ignored when the source is being re-selected or a lookup is in flight. A search result
        /// only moves the camera, empties the candidate list and shows the chosen address; the map
        /// lookup is not repeated.
        /// </summary>
        private void OpenSearchModalExecute()
        {
            if (Param.IsSelectSrcAgain)
                return;

            if (!IsReadyAddress)
                return;

            var pageParams = new SearchAddressPageParams
            {
                CurrentAddress = SourceAddress?.Model?.ToBaAddress() ?? new BaAddress(),
                DefaultAddress = new Address
                {
                    Lat = SessionStore.CurrentLat.Float(),
                    Lng = SessionStore.CurrentLng.Float()
                },
                Source = SourceSearch.From,
                Back = PageMap.Back,
                HandleAddress = (address, textSearch) =>
                {
                    _gpsLoadedProcess.MoveCamera(address.Lat, address.Lng);
                    SfListView.DataSet.Clear();
                    UpdateAddress(address);
                }
            };
            PageMap.Next(new SearchAddressPageG7(pageParams));
        }

        /// <summary>
        /// Outside re-selection mode, leaving the page discards the booking's address, promotion
        /// and pricing, because they depend on the pickup point.
        /// </summary>
        private void BackPressedExecute()
        {
            if (Param.IsSelectSrcAgain == false)
            {
                var activeBookedStore = SessionStore.ActiveBooked;
                activeBookedStore.ResetAddress();
                activeBookedStore.ResetPromotion();
                activeBookedStore.ResetVehiclePrice();
                activeBookedStore.CarTypeIncreasePrices = new ();
            }
            PageMap.Back();
        }

        /// <summary>
        /// Returning true consumes the hardware back press so it takes the same reset path as the
        /// on-screen back command.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            BackPressedExecute();
            return true;
        }

        private void OpenNoteModalExecute()
        {
            PageMap.ShowEditNotePage(new EditNotePageParams
            {
                Title = Strings.BookNoteInput,
                Text = Note.Model,
                TextHolder = Strings.BookNoteExample,
                Accept = UpdateNote,
                Cancel = PageMap.Back
            });
        }
        /// <summary>
        /// A blank or whitespace-only note resets to the placeholder, so Note.Model is either real
        /// text or empty, never whitespace.
        /// </summary>
        private void UpdateNote(string b)
        {
            if (!string.IsNullOrWhiteSpace(b))
            {
                Note.Text = b;
                Note.Model = b;
            }
            else
            {
                Note.Text = Strings.BookNoteExample;
                Note.Model = string.Empty;
            }

            PageMap.Back();
        }

        /// <summary>
        /// If GPS is off, the user is offered the location settings and nothing else happens. If no
        /// location has been stored yet, a fresh fix is awaited, stored and used. If that attempt
        /// also returns the origin, the user only gets a dialog. Otherwise the stored location is
        /// used directly.
        /// </summary>
        private async void TapMyLocationExecute()
        {
            var gpsEnable = await FuseLocationService.EnableGps();
            if (!gpsEnable)
            {
                PairDialog.Current
                    .SetMessage(Strings.GpsNetworkNotEnabled)
                    .SetAcceptLabel(Strings.BtnSetting)
                    .SetAcceptAction(popup =>
                    {
                        FuseLocationService.OpenLocationSettings();
                    })
                    .ShowAsync();
                return;
            }

            // Nếu đang bật thì thử lấy vị trí hiện tại
            if (SessionStore.IsOrigin())
            {
                var lastLocation = await FuseLocationService.GetLocationWaitingAsync();
                if (!lastLocation.IsOrigin())
                {
                    SessionStore.LastLocation = lastLocation;
                    _gpsLoadedProcess.MoveCamera(SessionStore.CurrentLat, SessionStore.CurrentLng, true);
                    GetAddressFromLocation(SessionStore.CurrentLocation);
                    return;
                }

                UnitDialog.Current
                    .SetMessage(Strings.AddressNotLocation)
                    .SetAcceptLabel(Strings.BtnDismiss)
                    .ShowAsync();
                return;
            }

            _gpsLoadedProcess.MoveCamera(SessionStore.CurrentLat, SessionStore.CurrentLng, true);
            GetAddressFromLocation(SessionStore.CurrentLocation);
        }

        /// <summary>
        /// Rejects a missing or origin (unset) address with a toast. A blank formatted address is
        /// stored as the generic pickup label with an empty name. The page is popped before the
        /// caller's callback receives the address and note.
        /// </summary>
        private void TappedConfirmAddress()
        {
            if (!IsReadyAddress)
                return;

            if (SourceAddress.Model == null || SourceAddress.Model.IsOrigin())
            {
                Toast.Show(Strings.PleaseSelectPickupPoint, ToastDuration.Long);
                return;
            }

            SessionStore.ActiveBooked.Comment = Note.Model;
            SessionStore.ActiveBooked.SrcAddress = SourceAddress.Model.ToBaAddress();
            if (string.IsNullOrWhiteSpace(SessionStore.ActiveBooked.SrcAddress.FormattedAddress))
            {
                SessionStore.ActiveBooked.SrcAddress.Name = string.Empty;
                SessionStore.ActiveBooked.SrcAddress.FormattedAddress = Strings.PickupPoint;
            }

            PageMap.Back();
            Param.HandleAddress(SessionStore.ActiveBooked.SrcAddress, Note.Model);
        }

        /// <summary>
        /// Reverse-geocodes a position into candidate pickup addresses. A null list or one with no
        /// available entries counts as an error and goes through UpdateAddressNoResult.
        /// onChangeProcess is only passed by the first lookup and is invoked before any selection
        /// moves the camera.
        /// </summary>
        private async void GetAddressFromLocation(Position position, Action onChangeProcess = null)
        {
            var request = new GetAddressNearbyRequest
            {
                Lat = position.Latitude.Float(),
                Lng = position.Longitude.Float()
            };

            await new GetAddressNearbyController().OnSubscribe(request)
                .IsError(response =>
                {
                    var models = response.Data?.Models;
                    return models is null ||
                           models.Where(address => address.IsAvailable()).Empty();
                })
                .OnError((_, _) =>
                {
                    onChangeProcess?.Invoke();
                    UpdateAddressNoResult(request.Lat, request.Lng);
                })
                .OnFinish(() => IsReadyAddress = true)
                .OnComplete(response =>
                {
                    // Only addresses passing IsAvailable become candidates, matching the error
                    // test above.
                    var addressVms = response?
                        .Models?
                        .Where(address => address.IsAvailable())
                        .Select(address => new CfAddressVm(address))
                        .ToObservableCollection();

                    if (addressVms.Empty())
                    {
                        onChangeProcess?.Invoke();
                        UpdateAddressNoResult(request.Lat, request.Lng);
                        return;
                    }

                    // Short lists are topped up with at most one saved history address near the
                    // request point. For example, with 3 results and a matching history entry, 4
                    // candidates are shown.
                    if (addressVms!.Count < 5)
                    {
                        var nearbyAddressFromHistory = GetNearbyAddressFromHistory(request.Lat, request.Lng);
                        if (nearbyAddressFromHistory is not null)
                            addressVms.Add(nearbyAddressFromHistory);
                    }


                    SfListView.DataSet = addressVms;
                    onChangeProcess?.Invoke();
                    UpdateHeight();
                    DrawMapAndMove();
                    // The first candidate is auto-selected, which updates the displayed address
                    // and re-centres the camera on it.
                    var addressFirst = SfListView.DataSet.FirstOrDefault();
                    if (addressFirst is not null) UpdateSelectedAddress(addressFirst);
                });
        }

        /// <summary>
        /// Failure path: the list is reduced to exactly one entry, either a nearby history address
        /// or a synthetic pin at the requested coordinates, which is then selected.
        /// </summary>
        private void UpdateAddressNoResult(float lat, float lng)
        {
            SfListView.DataSet ??= new ObservableCollection<CfAddressVm>();
            SfListView.DataSet.Clear();
            // CreateAddressPin labels both Name and FormattedAddress with the pickup-point string.
            // TappedConfirmAddress accepts this pin unless its coordinates are the origin.
            var cfAddressVm = GetNearbyAddressFromHistory(lat, lng) ?? CreateAddressPin(lat, lng);
            SfListView.DataSet.Add(cfAddressVm);
            DrawMapAndMove();
            UpdateSelectedAddress(cfAddressVm);
        }

        /// <summary>
        /// Returns the first saved entry in ConfirmAddressHistoryDao order whose
        /// Utils.CalculateDistance result, multiplied by 1000, is under 10. Returns null if none
        /// qualifies. The result carries a distinct Icon value.
        /// </summary>
        private CfAddressVm GetNearbyAddressFromHistory(double lat, double lng)
        {
            var addressHistory = ConfirmAddressHistoryDao.GetAll().FirstOrDefault(addressHistory =>
                Utils.CalculateDistance(lat, lng, addressHistory.AddressLatitude, addressHistory.AddressLongitude) *
                1000 < 10);

            if (addressHistory is not null)
            {
                var cfAddressVm = new CfAddressVm(new AddressWithId
                {
                    Lat = addressHistory.AddressLatitude,
                    Lng = addressHistory.AddressLongitude,
                    Name = addressHistory.AddressName,
                    FormattedAddress = addressHistory.FormatAddress
                })
                {
                    Icon = "\uF1DA"
                };
                return cfAddressVm;
            }

            return null;
        }

        /// <summary>
        /// Empty names and formatted addresses fall back to the pickup-point label for display
        /// only; the model keeps the raw values.
        /// </summary>
        private void UpdateAddress(CfAddressVm address)
        {
            SourceAddress.Title = string.IsNullOrWhiteSpace(address.Name)
                ? Strings.PickupPoint
                : address.Name;

            var textAddress = string.IsNullOrWhiteSpace(address.FormattedAddress)
                ? Strings.PickupPoint
                : address.FormattedAddress;

            SourceAddress.Text = textAddress;
            SourceAddress.Model = address;
        }

        private void UpdateAddress(Address address)
        {
            UpdateAddress(new CfAddressVm(address));
        }

        private CfAddressVm CreateAddressPin(float lat, float lng)
        {
            var address = new CfAddressVm(new AddressWithId
            {
                Lat = lat,
                Lng = lng,
                FormattedAddress = Strings.PickupPoint,
                Name = Strings.PickupPoint
            });
            
            return address;
        }

        /// <summary>
        /// Tapping the already selected item does nothing. Otherwise every item is deselected
        /// first, so only one is marked selected at a time.
        /// </summary>
        private void ItemTappedExecute(CfAddressVm selectedItem)
        {
            if (selectedItem.IsSelected) return;
            SfListView.DataSet.ForEach(item => item.IsSelected = false);
            UpdateSelectedAddress(selectedItem);
        }

        private void UpdateSelectedAddress(CfAddressVm selectedItem)
        {
            selectedItem.IsSelected = true;
            UpdateAddress(selectedItem);
            _gpsLoadedProcess.MoveCamera(selectedItem.Lat, selectedItem.Lng);
        }

        /// <summary>
        /// Removes all existing markers and redraws one pickup marker per candidate, passing each
        /// item so pin clicks can find it.
        /// </summary>
        private void DrawMapAndMove()
        {
            MapManager.Clear();
            SfListView.DataSet.ForEach(item => MapManager.DrawPickupMarker(item.Lat, item.Lng, item));
        }

        /// <summary>
        /// Up to two items are shown at full height; three or more show two and a half rows, so the
        /// list hints that it scrolls. For example, with ItemSize 60, two items give 120 and five
        /// give 150.
        /// </summary>
        private void UpdateHeight()
        {
            if (SfListView.DataSet.Count < 3)
            {
                SfListView.HeightRequest = SfListView.ItemSize * SfListView.DataSet.Count;
            }
            else
            {
                SfListView.HeightRequest = SfListView.ItemSize * 2.5;
            }

            Logger.Debug($"SrcAddress sfList Height ===> {SfListView.HeightRequest}");
        }

        /// <summary>
        /// Forwarded to whichever process is current, so camera-idle events are ignored until the
        /// first lookup swaps in GpsChangeMapProcess.
        /// </summary>
        private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
        {
            _gpsLoadedProcess.MapViewOnCameraIdled(sender, e);
        }

        /// <summary>
        /// Base process used before the first position is resolved; it only knows how to obtain
        /// that position, and its camera hooks are deliberately empty.
        /// </summary>
        public class GpsLoadedProcess
        {
            protected readonly ConfirmSourceAddressViewModel Vm;
            protected double ZoomLevel => Vm.ZoomLevelConfig;

            public GpsLoadedProcess(ConfirmSourceAddressViewModel vm)
            {
                Vm = vm;
            }

            /// <summary>
            /// A stored location older than the config's MaxTimeBetween seconds is treated as
            /// stale: location updates are restarted and a fix is awaited. Otherwise the stored
            /// coordinates are used immediately.
            /// </summary>
            public void LoadGps()
            {
                var config = ConfigParam.GetBookingPageConfig();
                var elapsedFromLastUpdate = DateTimeOffset.Now - SessionStore.LastLocation.Timestamp;
                if (elapsedFromLastUpdate > TimeSpan.FromSeconds(config.MaxTimeBetween))
                {
                    // Update Location nếu quá thời gian config
                    LocationUpdateChanged.StartLocationUpdateWhenDisconnect();
                    WaitGps();
                }
                else
                {
                    GetPositionSucceed(SessionStore.CurrentLat, SessionStore.CurrentLng);
                }
            }

            private void WaitGps()
            {
                // SessionStore.IsOrigin is passed as the condition to wait on. If no fix arrives,
                // one final GetLocationAsync call is made before a blocking popup offers a retry
                // (which restarts the app) or manual address selection.
                new WaitGps().Start(async available =>
                {
                    if (available)
                    {
                        GetPositionSucceed(SessionStore.CurrentLat, SessionStore.CurrentLng);
                    }
                    else
                    {
                        // Check lần cuối trong trường hợp lấy được vị trí ở background
                        var location = await FuseLocationService.GetLocationAsync();
                        if (!location.IsOrigin())
                        {
                            GetPositionSucceed(location.Latitude, location.Longitude);
                        }
                        else
                        {
                            await PairDialog.Get()
                                .SetCloseWhenBackgroundIsClicked(false)
                                .SetCancelLabel(Strings.BtnRetry)
                                .SetCancelAction(popup => PageMap.RestartApp())
                                .SetAcceptLabel(Strings.SelectAddress)
                                .SetAcceptAction(popup => Vm.OpenSearchModalExecute())
                                .ShowView(new UpdateLocationPopup());
                        }
                    }
                }, SessionStore.IsOrigin);
            }

            /// <summary>
            /// Uses MapManager directly rather than MoveCamera, because MoveCamera is a no-op in
            /// this base process. The configured zoom is applied only on this first move.
            /// </summary>
            private void GetPositionSucceed(double currentLat, double currentLng)
            {
                Vm.MapManager.MoveCameraToMyLocation(currentLat,
                    currentLng, zoom: ZoomLevel);
                Vm.GetAddressFromLocation((new Position(currentLat,
                    currentLng)), Vm.OnLoadPositionSucceed);
            }

            public virtual void MoveCamera(double lat, double lng, bool isUpdateAddress = false)
            {
            }

            public virtual void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
            {
            }
        }

        /// <summary>
        /// Turns camera pans into fresh address lookups and uses _lockCameraIdled to tell
        /// programmatic moves apart from user pans.
        /// </summary>
        public class GpsChangeMapProcess : GpsLoadedProcess
        {
            /// <summary>
            /// The last target either moved to programmatically or already handled on idle; idles
            /// within 5 of it are ignored.
            /// </summary>
            private Position _lastPosition;
            /// <summary>
            /// Starts locked, so the first idle after this process is installed does not trigger a
            /// new lookup.
            /// </summary>
            private bool _lockCameraIdled = true;

            public GpsChangeMapProcess(ConfirmSourceAddressViewModel vm) : base(vm)
            {
            }

            /// <summary>
            /// Recording the target before moving means the resulting idle normally lands within
            /// the 5-unit threshold and is skipped. Callers that want a new address, such as
            /// TapMyLocationExecute, request it themselves.
            /// </summary>
            public override void MoveCamera(double lat, double lng, bool isUpdateAddress = false)
            {
                _lastPosition = new Position(lat, lng);
                if (isUpdateAddress)
                    MoveCameraWithUpdateAddress(lat, lng);
                else
                    MoveCameraNotUpdateAddress(lat, lng);
            }

            private void MoveCameraNotUpdateAddress(double lat, double lng)
            {
                _lockCameraIdled = true;
                Vm.MapManager.MoveCameraToMyLocation(lat, lng);
            }

            private void MoveCameraWithUpdateAddress(double lat, double lng)
            {
                _lockCameraIdled = false;
                Vm.MapManager.MoveCameraToMyLocation(lat, lng);
            }

            /// <summary>
            /// SphericalUtil distances are in metres. An idle within 5 m of the last position only
            /// clears the lock. A farther idle records the new target; if the lock is set, it just
            /// clears it and consumes that one idle. Otherwise it marks the address not ready and
            /// starts a lookup at the camera target. Either way the lock is cleared, so the next
            /// real pan is looked up.
            /// </summary>
            public override void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
            {
                if (e?.Position == null) return;
                var distance = SphericalUtil.ComputeDistanceBetween(e.Position.Target.Latitude, e.Position.Target.Longitude,
                    _lastPosition.Latitude, _lastPosition.Longitude);
                if (distance < 5)
                {
                    _lockCameraIdled = false;
                    return;
                }
                _lastPosition = e.Position.Target;
                if (_lockCameraIdled)
                {
                    _lockCameraIdled = false;
                    return;
                }

                Vm.IsReadyAddress = false;
                Vm.GetAddressFromLocation(e.Position.Target);
            }
        }
    }
}
