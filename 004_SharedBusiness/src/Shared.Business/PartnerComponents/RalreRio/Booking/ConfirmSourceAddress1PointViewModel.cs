/*
 * Drives a map screen where the user confirms a pickup address by panning the map, picking a
 * search result, or jumping to their own location. The address under the camera is looked up from
 * its coordinates and shown. UpdateParam must run before OnCreateView: it stores the parameters,
 * seeds SourceAddress, sets the map's start position and zoom, and hooks CameraIdled. Every camera
 * move sets the shared _lockCameraIdled flag, which decides whether the next idle event triggers
 * an address lookup. Confirming writes the note and address into SessionStore.ActiveBooked and
 * hands them to Param.HandleAddress, while going back clears the booking's address, promotion and
 * prices.
 */
using Xamarin.Forms.GoogleMaps;
using System;
using System.Runtime.CompilerServices;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using System.Threading.Tasks;
using Shared.Business.Models;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Form;
using Shared.Business.Models.Extender;
using Xamarin.Essentials;
using Shared.Business.Storage;
using Shared.Core.Constant;
using Shared.Business.Config;
using Shared.Core.Dialog;
using Shared.Core.JLocation;
using Shared.Core.Utilities;
using Shared.Business.Components.Search;
using Shared.Business.PartnerComponents.RalreRio.SearchAddressPage;
using Shared.Core.Extender;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    public class ConfirmSourceAddress1PointViewModel : ViewModel
    {
        /// <summary>
        /// Set only by UpdateParam, and TappedConfirmAddress calls its HandleAddress, so
        /// UpdateParam must have run before a confirm tap.
        /// </summary>
        private ConfirmAddressParams Param { get; set; }
        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand ConfirmAddressCommand { get; set; }
        /// <summary>
        /// Starts false and is cleared while a reverse-geocoding request runs, so confirm taps are
        /// ignored until at least one lookup has finished.
        /// </summary>
        private bool _isReadyAddress;

        public bool IsReadyAddress
        {
            get => _isReadyAddress;
            set => SetProperty(ref _isReadyAddress, value);
        }

        private Position _myLocation;

        public Position MyLocation {
            get => _myLocation;
            set => SetProperty(ref _myLocation, value);
        }

        private LabelLabelViewModel<string, string, BaAddress> _sourceAddress;

        public LabelLabelViewModel<string, string, BaAddress> SourceAddress
        {
            get => _sourceAddress;
            set => SetProperty(ref _sourceAddress, value);
        }
        
        private LabelViewModel<string, string> _note;
        
        public LabelViewModel<string, string> Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }
        
        private MapManager _mapManager;

        public MapManager MapManager
        {
            get => _mapManager;
            set => SetProperty(ref _mapManager, value);
        }
        public DelegateCommand OpenNoteModalCommand { get; set; }
        public DelegateCommand BackPressedCommand { get; }
        public DelegateCommand OpenSearchModalCommand { get; }

        public ConfirmSourceAddress1PointViewModel()
        {
            TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute, 500);
            BackPressedCommand = new DelegateCommand(BackPressedExecute, 500);
            OpenSearchModalCommand = new DelegateCommand(OpenSearchModalExecute, 500);
            OpenNoteModalCommand = new DelegateCommand(OpenNoteModalExecute, 500);
            ConfirmAddressCommand = new DelegateCommand(TappedConfirmAddress,2000);
            
            // Starts with an empty BaAddress so that Model is not null before UpdateParam replaces
            // it.
            SourceAddress = new LabelLabelViewModel<string, string, BaAddress>()
            {
                Model = new BaAddress()
            };

            // Text is what the screen shows, and Model is the note actually saved; an empty Model
            // means no note, and the example text is shown in its place.
            Note = new LabelViewModel<string, string>(null, 500)
            {
                Text = Strings.BookNoteExample,
                Model = string.Empty,
            };
        }

        public void UpdateParam(ConfirmAddressParams pageParams, MapView xMap)
        {
            Param = pageParams;
            SourceAddress.Model = new BaAddress(Param.CurrentAddress);
            
            var zoom = ConfigParam.GetZoomMap();
            // Picks the platform-specific zoom value from the config pair.
            var zoomLevel = Utils.iOS ? zoom.iOS : zoom.Android;
            
            xMap.InitialPosition = SourceAddress.Model.Position;
            xMap.InitialZoom = zoomLevel;
            MapManager = xMap.MapManager;

            // Removing the handler before adding it keeps repeated UpdateParam calls from
            // attaching it twice, which would fire two lookups for each idle event.
            MapManager.MapView.CameraIdled -= MapViewOnCameraIdled;
            MapManager.MapView.CameraIdled += MapViewOnCameraIdled;
        }

        public override async void OnCreateView()
        {
            // With no usable start position, the screen waits for GPS. Otherwise, after 500 ms, it
            // moves the camera with lookup enabled, so the next idle event geocodes that spot.
            if (SourceAddress.Model.Position.IsOrigin())
            {
                WaitGps();
            }
            else
            {
                await Task.Delay(500);
                MoveCameraWithUpdateAddress(SourceAddress.Model.Position.Latitude, SourceAddress.Model.Position.Longitude);
            }
        }

        private void OpenSearchModalExecute()
        {
            PageMap.Next(new SearchAddressPageG7(new SearchAddressPageParams()
            {
                CurrentAddress = SourceAddress?.Model ?? new BaAddress(),
                DefaultAddress = new Address()
                {
                    Lat = SessionStore.CurrentLat.Float(),
                    Lng = SessionStore.CurrentLng.Float()
                },
                Source = SourceSearch.From,
                Back = PageMap.Back,
                HandleAddress = (BaAddress address, string textSearch) =>
                {
                    // The camera moves with the lock set, so the idle event that follows does not
                    // replace the chosen search result with a geocoded one; UpdateAddress applies
                    // the picked address directly.
                    MoveCameraNotUpdateAddress(address.Lat, address.Lng);
                    UpdateAddress(address);
                }
            }));
        }

        /// <summary>
        /// One-shot flag: when true, the next CameraIdled event is swallowed and the flag is
        /// cleared.
        /// </summary>
        private bool _lockCameraIdled;

        private void MoveCameraNotUpdateAddress(double lat, double lng)
        {
            _lockCameraIdled = true;
            MapManager.MoveCameraToMyLocation(lat, lng);
        }

        private void MoveCameraWithUpdateAddress(double lat, double lng)
        {
            // Clearing the flag makes the idle event that ends this move look up the address at
            // the camera target.
            _lockCameraIdled = false;
            MapManager.MoveCameraToMyLocation(lat, lng);
        }


        /// <summary>
        /// Also reached from the hardware back button and from cancelling the GPS-failure dialog,
        /// so every exit that is not a confirm clears the booking's address, promotion and price
        /// data.
        /// </summary>
        public void BackPressedExecute()
        {
            var activeBooked = SessionStore.ActiveBooked;
            activeBooked.ResetAddress();
            activeBooked.ResetPromotion();
            activeBooked.ResetVehiclePrice();
            activeBooked.CarTypeIncreasePrices = new System.Collections.Generic.List<Shared.Connect.Controller.OrderTrip.PriceCarTypeItem>();
            PageMap.Back();
        }

        public override bool OnBackButtonPressed()
        {
            BackPressedExecute();
            // Returns true after doing its own back navigation.
            return true;
        }

        private void OpenNoteModalExecute()
        {
            PageMap.ShowEditNotePage(new EditNotePageParams()
            {
                Title = Shared.Core.Resources.Strings.BookNoteInput,
                Text = Note.Model,
                TextHolder = Shared.Core.Resources.Strings.BookNoteExample,
                Accept = UpdateNote,
                Cancel = PageMap.Back
            });
        }

        /// <summary>
        /// Blank or whitespace input, for example "  ", resets Text to the example hint and Model
        /// to empty. Either way the editor page is then closed.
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
                Note.Text = Shared.Core.Resources.Strings.BookNoteExample;
                Note.Model = string.Empty;
            }

            PageMap.Back();
        }

        private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
        {
            // Consumes the lock set by MoveCameraNotUpdateAddress or WaitGps, leaving the shown
            // address untouched for this one idle event.
            if (_lockCameraIdled)
            {
                _lockCameraIdled = false;
                return;
            }
            
            // The loading text is set before the null check, so an event without a position leaves
            // the labels showing it and sends no request.
            SourceAddress.Title = Strings.AddressLoadding;
            SourceAddress.Text = Strings.AddressLoadding;
            
            if (e?.Position == null)
            {
                return;
            }
            
            GetAddressFromLocation(e.Position.Target);
        }

        private async void TapMyLocationExecute()
        {
            // With no stored location, one is fetched and saved to SessionStore.LastLocation
            // before moving. If that is still at the origin, the screen falls back to waiting for
            // GPS.
            if (SessionStore.IsOrigin())
            {
                var location = await FuseLocationService.GetLocationWaitingAsync();
                if (!location.IsOrigin())
                {
                    SessionStore.LastLocation = location;
                    MoveCameraWithUpdateAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
                }
                else
                {
                    WaitGps();
                }
            }
            else
            {
                MoveCameraWithUpdateAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }
        }

        private void WaitGps()
        {
            // Locks idle handling so that camera settling while waiting does not trigger a lookup.
            // A true result moves to the current location with lookup enabled. Anything else shows
            // a dialog whose retry calls WaitGps again and whose cancel leaves the screen.
            _lockCameraIdled = true;
            new WaitGps().Start((b) =>
            {
                if (b)
                {
                    MoveCameraWithUpdateAddress(SessionStore.CurrentLat, SessionStore.CurrentLng);
                    return;
                }
                
                PairDialog.Current
                    .SetMessage(Strings.AddressNotLocation)
                    .SetCancelAction(popup =>
                    {
                        BackPressedExecute();
                    })
                    .SetAcceptLabel(Strings.BtnRetry)
                    .SetAcceptAction(popup =>
                    {
                        WaitGps();
                    })
                    .ShowAsync();
            }, SessionStore.IsOrigin);
        }

        private void TappedConfirmAddress()
        {
            // Guards against confirming while a lookup is still running or before any lookup has
            // finished.
            if (!IsReadyAddress)
            {
                return;
            }
            
            // Shows a short toast and stops when no address is selected or it is still at the
            // origin.
            if (SourceAddress.Model == null || SourceAddress.Model.IsOrigin())
            {
                Toast.Show("Yêu cầu chọn địa chỉ đón", ToastDuration.Short);
                return;
            }
            
            SessionStore.ActiveBooked.Comment = Note.Model;
            SessionStore.ActiveBooked.SrcAddress = SourceAddress.Model;

            // SrcAddress is the same object as SourceAddress.Model, so this fallback also changes
            // the shown model. A blank formatted address becomes the generic pickup label with an
            // empty name.
            if (string.IsNullOrWhiteSpace(SessionStore.ActiveBooked.SrcAddress.FormattedAddress))
            {
                SessionStore.ActiveBooked.SrcAddress.FormattedAddress = Strings.PickupPoint;
                SessionStore.ActiveBooked.SrcAddress.Name = string.Empty;
            }
            // Navigates back first, then passes the saved address and note to the caller's
            // callback.
            PageMap.Back();
            Param.HandleAddress.Invoke(SessionStore.ActiveBooked.SrcAddress, Note.Model);
        }

        /// <summary>
        /// Coordinates are converted with Float() for the request. On error the address is still
        /// updated from the coordinates alone, so the labels fall back to the pickup label.
        /// OnFinish re-enables confirming.
        /// </summary>
        private async void GetAddressFromLocation(Position position)
        {
            IsReadyAddress = false;
            var request = new Shared.Connect.Http.BaGeocodingRequest()
            {
                Lat = position.Latitude.Float(),
                Lng = position.Longitude.Float(),
            };
            await new Shared.Connect.Http.GetAddressController().OnSubscribe(request)
                .OnError((i, serialize) =>
                {
                    UpdateAddress(new Address()
                    {
                        Lat = request.Lat,
                        Lng = request.Lng,
                    });
                })
                .OnFinish(() => IsReadyAddress = true)
                .OnComplete(response =>
                {
                    UpdateAddress(new Address()
                    {
                        Lat = request.Lat,
                        Lng = request.Lng,
                        FormattedAddress = Shared.Business.Utilities.UiUtils.GetAddress(response)
                    });
                });
        }

        /// <summary>
        /// Each blank field falls back to the pickup label. For example, a geocoding result with no
        /// Name gets Title = PickupPoint and Text = its formatted address. Model is rebuilt as a
        /// BaAddress from the given Address.
        /// </summary>
        private void UpdateAddress(Address address)
        {
            SourceAddress.Title = string.IsNullOrWhiteSpace(address.Name) ? Strings.PickupPoint : address.Name;
            SourceAddress.Text = string.IsNullOrWhiteSpace(address.FormattedAddress) ? Strings.PickupPoint : address.FormattedAddress;
            SourceAddress.Model = new BaAddress(address);
        }
    }

    /// <summary>
    /// Input to UpdateParam: CurrentAddress seeds the map position and address, and HandleAddress
    /// receives the confirmed address and note.
    /// </summary>
    public class ConfirmAddressParams
    {
        public BaAddress CurrentAddress { get; set; }
        public Action<BaAddress, string> HandleAddress { get; set; }
        public bool IsSelectSrcAgain { get; set; }
    }
}
