/*
 * View model for a modal where the user picks an address by panning a map under a fixed center
 * marker. UpdateParam must run first: it sets titles and marker styling from the page params,
 * chooses the starting point, sets the map's initial position and zoom, and takes the map's
 * MapManager. OnCreateView then subscribes to camera-idle events and reverse-geocodes that
 * starting point. Each time the camera stops, its center becomes _gymPosition and is
 * reverse-geocoded into GymAddress, with the confirm action hidden until the lookup ends.
 * Confirming builds a BaAddress from the shown address text and _gymPosition, goes back, and hands
 * it to the page params' handler.
 */
using System;
using System.Linq;
using Shared.Business.Base;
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
using Shared.Connect.Http.Core;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using sResource = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.Search.OnMap
{
    public class SearchAddressOnMapModalViewModel : BaseViewModel
    {
        private Position _myLocation;
        private string _headerTitle;
        private string _confirmTitle;
        private string _gymAddress;
        /// <summary>
        /// The selected map point. UpdateParam sets it, camera-idle events replace it, and both
        /// confirm and the my-location fallback read it.
        /// </summary>
        private Position _gymPosition;
        private bool _showActionConfirm;
        private ImageViewModel _centerImage;
        private Color _iconColor;

        /// <summary>
        /// The getter is private, so UpdateParam is the only way these params are read here. It
        /// must be called before confirming, because TappedConfirmAddress dereferences Param.
        /// </summary>
        public SearchAddressPageParams Param { private get; set; }
        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand ConfirmAddressCommand { get; set; }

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

        public bool ShowActionConfirm
        {
            get => _showActionConfirm;
            set => SetProperty(ref _showActionConfirm, value);
        }

        public string GymAddress
        {
            get => _gymAddress;
            set => SetProperty(ref _gymAddress, value);
        }

        public MapManager MapManager { get; set; }

        public SearchAddressOnMapModalViewModel()
        {
            TapMyLocationCommand = new DelegateCommand(TapMyLocationExecute, 500);
            ConfirmAddressCommand = new DelegateCommand(TappedConfirmAddress, 5000);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Removing the handler before adding it keeps at most one subscription if OnCreateView
            // runs more than once, so each camera stop starts only one geocode.
            MapManager.MapView.CameraIdled -= MapViewOnCameraIdled; // avoid muti actions
            MapManager.MapView.CameraIdled += MapViewOnCameraIdled;
            // Depends on UpdateParam having already set MapManager and _gymPosition.
            GetPositionOnTime();
        }

        private void GetPositionOnTime()
        {
            MapManager.MoveCameraToMyLocation(_gymPosition.Latitude, _gymPosition.Longitude);
            MyLocation = _gymPosition;
            GetAddressFromLocation(_gymPosition.Latitude, _gymPosition.Longitude);
        }

        private void MapViewOnCameraIdled(object sender, CameraIdledEventArgs e)
        {
            // The loading text is set before the null check. An event without a position therefore
            // leaves the loading text showing and _gymPosition unchanged.
            GymAddress = sResource.AddressLoadding;
            if (e?.Position == null)
            {
                return;
            }
            _gymPosition = e.Position.Target;
            GetAddressFromLocation(_gymPosition.Latitude, _gymPosition.Longitude);
        }

        private async void TapMyLocationExecute()
        {
            // With no known session location, the device location is requested once. A usable
            // result is saved to SessionStore.LastLocation and the camera moves to the session
            // coordinates. An origin result sends the camera back to the selected point and shows
            // a toast.
            if (SessionStore.IsOrigin())
            {
                var location = await FuseLocationService.GetLocationWaitingAsync(null);
                if (!location.IsOrigin())
                {
                    SessionStore.LastLocation = location;
                    MapManager.MoveCameraToMyLocation(SessionStore.CurrentLat, SessionStore.CurrentLng);
                }
                else
                {
                    MapManager.MoveCameraToMyLocation(_gymPosition.Latitude, _gymPosition.Longitude);
                    Toast.Show(sResource.AddressNotLocation, ToastDuration.Short);
                }
            }
            else
            {
                MapManager.MoveCameraToMyLocation(SessionStore.CurrentLat, SessionStore.CurrentLng);
            }
        }

        private void TappedConfirmAddress()
        {
            // Looks up the type name for the favorite's history type; the null-conditional gives a
            // null CustomName when there is no entry.
            var customName = SearchUtils.AddressTypeNameDic.TryGet(SearchUtils.ToAddressHistoryType(Param.FavoriteSearch))?.AddressTypeName;
            // FormattedAddress is whatever GymAddress currently shows. After a failed or empty
            // lookup, that is the fallback text rather than a real address.
            var baAddress = new BaAddress
            {
                FormattedAddress = GymAddress,
                Name = string.Empty,
                Lat = DoubleExtender.Float(_gymPosition.Latitude),
                Lng = DoubleExtender.Float(_gymPosition.Longitude),
                CustomName = customName
            };
            // The modal goes back first; the address is then passed on with an empty string as the
            // second argument.
            Param.Back();
            Param.HandleAddress(baAddress, "");
        }

        public void UpdateParam(SearchAddressPageParams pageParams, MapView xMap)
        {
            Param = pageParams;
            bool isFromSearch = Param.Source == SourceSearch.From;
            // For a plain from/to pick, both titles follow Source. For a favorite, the header
            // comes from the favorite's type name and the marker style still follows Source.
            if(Param.FavoriteSearch == FavoriteSearch.NotLocation)
            {
                if (isFromSearch)
                {
                    HeaderTitle = sResource.BookAddressFrom;
                    ConfirmTitle = sResource.SearchAddressToConfirmFrom;
                    SetFromResource();
                }
                else
                {
                    HeaderTitle = sResource.BookAddressTo;
                    ConfirmTitle = sResource.SearchAddressToConfirmTo;
                    SetEndResource();
                }
            }
            else
            {
                // Scans the dictionary values for the first entry with the same FavoriteSearch and
                // falls back to SearchAddressHome when none matches.
                HeaderTitle = SearchUtils.AddressTypeNameDic.Select(pair => pair.Value)
                    .FirstOrDefault(pair => pair.FavoriteSearch == Param.FavoriteSearch)?.AddressTypeName
                    ?? sResource.SearchAddressHome;
                ConfirmTitle = sResource.BookConfirmScheduleButton;
                
                if (isFromSearch)
                {
                    SetFromResource();
                }
                else
                {
                    SetEndResource();
                }
            }

            var zoom = ConfigParam.GetZoomMap().Zoom;
            // The starting point is chosen in this order: a non-origin CurrentAddress, then the
            // session location if known, then a non-origin DefaultAddress, then
            // Constants.DefaultLocation. For example, with no CurrentAddress and a known session
            // location, the map opens on the session location even if DefaultAddress is set.
            if (Param.CurrentAddress == null || Param.CurrentAddress.IsOrigin())
            {
                if (SessionStore.IsOrigin())
                {
                    if (Param.DefaultAddress == null || Param.DefaultAddress.IsOrigin())
                    {
                        _gymPosition = Constants.DefaultLocation;
                    }
                    else
                    {
                        _gymPosition = new Position(Param.DefaultAddress.Lat, Param.DefaultAddress.Lng);
                    }
                }
                else
                {
                    _gymPosition = SessionStore.CurrentLocation;
                }
            }
            else
            {
                _gymPosition = new Position(Param.CurrentAddress.Lat, Param.CurrentAddress.Lng);
            }
            // The map opens on the same point that OnCreateView later geocodes, so the first
            // address matches the marker.
            xMap.InitialPosition = _gymPosition;
            xMap.InitialZoom = zoom;
            // OnCreateView and both commands use this MapManager, so this call must come before
            // them.
            MapManager = xMap.MapManager;
        }

        private void SetFromResource()
        {
            IconColor = Colors.Primary;
            // The marker is tinted with IconColor only when Constants.IsMarkerTintColor is set;
            // otherwise the tint is transparent. SetEndResource mirrors this with the secondary
            // color and the end marker.
            CenterImage = new ImageViewModel(null, 500)
            {
                Source = Images.IcMarkerStart,
                TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent
            };
        }

        private void SetEndResource()
        {
            IconColor = Colors.Second;
            CenterImage = new ImageViewModel(null, 500)
            {
                Source = Images.IcMarkerEnd,
                TintColor = Constants.IsMarkerTintColor ? IconColor : Color.Transparent
            };
        }

        private async void GetAddressFromLocation(double lat, double lng)
        {
            // Confirm stays hidden while the request runs. Both the error and complete callbacks
            // show it again, so it reappears whatever the outcome.
            ShowActionConfirm = false;
            await new GetAddressController()
                .OnSubscribe(new BaGeocodingRequest
                {
                    Lat = DoubleExtender.Float(lat),
                    Lng = DoubleExtender.Float(lng)
                })
                .OnError((i, serialize) =>
                {
                    // On failure the text falls back, but _gymPosition keeps its coordinates, so
                    // confirming still sends the selected point.
                    GymAddress = sResource.BookSearchLatLngPoint;
                    ShowActionConfirm = true;
                })
                .OnComplete(response =>
                {
                    var address = UiUtils.GetAddress(response);
                    // A null, empty or whitespace-only geocoded address is replaced with the
                    // generic pin-point text.
                    GymAddress = string.IsNullOrWhiteSpace(address) ? sResource.PinPoint : address;
                    ShowActionConfirm = true;
                });
        }
    }
}
