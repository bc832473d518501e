/*
 * Tracks, on a map, the driver of an order opened from history. The view model fills its bindable
 * display properties from a parsed history order. A nested timer polls a tracking service every
 * five seconds, moves a vehicle marker and hands each response back. UpdateParam must run before
 * OnCreateView, because it stores the order, sets the map's start position and zoom, and builds
 * the timer that OnCreateView starts. Each response is kept for the price-detail popup's arrival
 * estimate. A payment-collected or round-trip status, like the back command, stops the timer and
 * navigates back.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Xamarin.Forms;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Controller.ApiHistory;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Location = Xamarin.Essentials.Location;

namespace Shared.Business.Components.History.HistoryOrders
{
    public partial class HistoryDriverInfoViewModel : Core.MVVM.ViewModel
    {
        /// <summary>
        /// Latest tracking response from the timer callback; it stays null until the first poll
        /// completes, and the detail popup then shows no delivery estimate.
        /// </summary>
        private TrackingLocationResponse _trackingLocationResponse;
        /// <summary>
        /// Built in UpdateParam, so it is null before that call; PressBackButton therefore stops it
        /// with a null-conditional call.
        /// </summary>
        private HistoryDriverInfoTimer _timer;

        public double MapZoom { get; set; }

        public MapManager MapManager { get; set; }

        private HistoryParserOrder HistoryParserOrder { get; set; }

        public DelegateCommand BackPressedCommand { get; set; }
        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand ShowDetailCommand { get; set; }
        public DelegateCommand CallDriverCommand { get; set; }

        public HistoryDriverInfoProperty Property { get; set; }

        public HistoryDriverInfoViewModel()
        {
            // The top alert starts hidden, with white text on a black background.
            Property = new HistoryDriverInfoProperty
            {
                HomeTopAlert = new HomeTopAlert
                {
                    BgColor = Color.Black,
                    TextColor = Color.White,
                    IsVisible = false
                }
            };

            BackPressedCommand = new DelegateCommand(PressBackButton, 500);
            TapMyLocationCommand = new DelegateCommand(TapMyLocation, 500);
            // The lambda reads HistoryParserOrder only when tapped, so it dials the phone number
            // of the order stored by the latest UpdateParam call.
            CallDriverCommand = new DelegateCommand(() => { Utils.CallPhone(HistoryParserOrder.PhoneNumber); }, 500);
            ShowDetailCommand = new DelegateCommand(ShowPriceDetail, 500);
        }

        public void UpdateParam(MapView mapView, HistoryParserOrder historyParserOrder)
        {
            HistoryParserOrder = historyParserOrder;

            // The config holds separate zoom values per platform, and Utils.iOS picks one of them.
            var zoom = ConfigParam.GetZoomMap();
            MapZoom = Utils.iOS ? zoom.iOS : zoom.Android;

            // The map first opens on the user's stored session position, not on the order; the
            // tracked vehicle is shown once the first poll completes.
            mapView.InitialPosition = new Position(SessionStore.CurrentLat, SessionStore.CurrentLng);
            mapView.InitialZoom = MapZoom;
            MapManager = mapView.MapManager;

            _timer = new HistoryDriverInfoTimer(historyParserOrder, MapManager);
        }

        protected override async void SizeChanged(double width, double height)
        {
            // Bottom padding equals the reported view height, and the camera is then re-centred on
            // the active booking's source address.
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height));
            await MapManager.MoveCameraAsync((double)SessionStore.ActiveBooked.SrcAddress.Lat, (double)SessionStore.ActiveBooked.SrcAddress.Lng);
        }

        public override void OnCreateView()
        {
            Property.FromAddress = UiUtils.GetDisplayAddress(HistoryParserOrder.FromAddress.ToAddress());
            Property.ToAddress = UiUtils.GetDisplayAddress(HistoryParserOrder.ToAddress.ToAddress());

            UpdateContent();
            ShowPrice();

            // The callback runs inside the timer's lock, after the marker has moved. The response
            // is stored before the status check, so the popup uses the newest position even on
            // completion.
            _timer.Start(response =>
            {
                _trackingLocationResponse = response;
                if (response.OrderStatus == OrderStatus.PaymentCollected || response.OrderStatus == OrderStatus.ARoundTrip)
                {
                    Toast.Show("Đơn hàng đã hoàn thành", ToastDuration.Long);
                    PressBackButton();
                }
            });
        }

        private void PressBackButton()
        {
            // Stop also closes the underlying System.Timers.Timer, which releases its resources.
            _timer?.Stop();
            PageMap.Back();
        }

        private void TapMyLocation()
        {
            // Centres the camera on the last location reported by LocationUpdateChanged rather
            // than on the vehicle.
            MapManager.MoveCenterCamera(LocationUpdateChanged.Current.LastLocation);
        }

        private void UpdateContent()
        {
            Property.DriverName = HistoryParserOrder.NameDrive;

            Property.VehiclePlate = HistoryParserOrder.Plate;
            // The car type name is chosen from its Vietnamese and English values by
            // GetDefaultString and prefixed with the localized label.
            Property.VehicleType = $"{Strings.CarType}: " + Strings.GetDefaultString(HistoryParserOrder.CarTypeVi, HistoryParserOrder.CarTypeEn);

            // Picture order: the vehicle image first, then the driver's avatar link, then the app
            // logo when neither passes IsValidImagePath.
            if (HistoryParserOrder.VehicleImage.IsValidImagePath())
            {
                Property.LinkAvatar = HistoryParserOrder.VehicleImage;
            }
            else if (HistoryParserOrder.AvatarLink.IsValidImagePath())
            {
                Property.LinkAvatar = HistoryParserOrder.AvatarLink;
            }
            else
            {
                Property.LinkAvatar = Images.IcAboutLogo;
            }

            Property.RatingNumber = BookingUtils.FormatRating(HistoryParserOrder.Rating);
        }

        private void ShowPrice()
        {
            // With a non-blank promo code, the sales text is placed into the OrderTotalPrice
            // format; otherwise an empty string is used. HistoryUtils computes the amount from the
            // trip and the discount, and it is formatted as VND.
            Property.PriceViewModel = new LabelLabelViewModel
            {
                Title = !string.IsNullOrWhiteSpace(HistoryParserOrder.PromoCode) ? string.Format(Strings.OrderTotalPrice, Strings.SalesHasText) : string.Format(Strings.OrderTotalPrice, string.Empty),
                Text = Utils.FormatMoneyByVnd(HistoryUtils.GetOrderHistoryTotalMoney(HistoryParserOrder.HistoryOrderTrip, HistoryParserOrder.Discount))
            };
        }

        private void ShowPriceDetail()
        {
            TimeDuration timeDuration = null;
            // An estimate is made only when a tracking response exists and its coordinates are not
            // the origin.
            if (_trackingLocationResponse != null && !Utils.IsOrigin(_trackingLocationResponse.Lat, _trackingLocationResponse.Lng))
            {
                // Straight-line kilometres to the destination become metres and are scaled by
                // Constants.RatioDistance before CalcMovingTime. For 2.5 km this passes 2500 times
                // the ratio, and the result is added to now as minutes.
                var pickupTime = BookingUtils.CalcMovingTime(Location.CalculateDistance(_trackingLocationResponse.Lat, _trackingLocationResponse.Lng,
                                   (double)HistoryParserOrder.ToAddress.Lat, (double)HistoryParserOrder.ToAddress.Lng,
                                   DistanceUnits.Kilometers) * 1000 * Constants.RatioDistance);

                timeDuration = new TimeDuration
                {
                    Title = Strings.EstimatedDeliveryTime,
                    DateTime = DateTime.Now.AddMinutes(pickupTime),
                    Status = Strings.DriverDelivering
                };
            }

            // The popup gets a null TimeDuration when no estimate could be made.
            LfPopupPage.Show(new HistoryOrderDetailPopup(new OrderDetailParam { TimeDuration = timeDuration, HistoryParserOrder = HistoryParserOrder }));
        }

        public partial class HistoryDriverInfoProperty : BindableBase
        {
            /// <summary>
            /// Each backing field is set through SetProperty in its property, which lets
            /// BindableBase notify the bound view.
            /// </summary>
            private string _fromAddress;
            private string _toAddress;
            private LabelLabelViewModel _priceViewModel;
            private string _driverName;
            private string _vehiclePlate;
            private string _linkAvatar;
            private string _ratingNumber;
            private string _vehicleType;

            public string FromAddress
            {
                get => _fromAddress;
                set => SetProperty(ref _fromAddress, value);
            }
            public string ToAddress
            {
                get => _toAddress;
                set => SetProperty(ref _toAddress, value);
            }
            public LabelLabelViewModel PriceViewModel
            {
                get => _priceViewModel;
                set => SetProperty(ref _priceViewModel, value);
            }
            public string DriverName
            {
                get => _driverName;
                set => SetProperty(ref _driverName, value);
            }
            public string VehiclePlate
            {
                get => _vehiclePlate;
                set => SetProperty(ref _vehiclePlate, value);
            }
            public string VehicleType
            {
                get => _vehicleType;
                set => SetProperty(ref _vehicleType, value);
            }
            public string LinkAvatar
            {
                get => _linkAvatar;
                set => SetProperty(ref _linkAvatar, value);
            }
            public string RatingNumber
            {
                get => _ratingNumber;
                set => SetProperty(ref _ratingNumber, value);
            }

            /// <summary>
            /// A plain auto-property with no change notification, so only changes to the alert's
            /// own members reach the view.
            /// </summary>
            public HomeTopAlert HomeTopAlert { get; set; }
        }

        /// <summary>
        /// Polls the tracking service for one order and keeps a single vehicle marker labelled with
        /// the plate, moving it and the camera after each response.
        /// </summary>
        private class HistoryDriverInfoTimer
        {
            /// <summary>
            /// Milliseconds between polls: 5000 is five seconds.
            /// </summary>
            private const int TimeInterval = 5000;
            /// <summary>
            /// A static lock object, so marker moves and callbacks are serialized across all timer
            /// instances, not just this one.
            /// </summary>
            private static readonly object Object = new object();

            private readonly Timer _timer;

            private MapManager MapManager { get; set; }

            private Action<TrackingLocationResponse> _callback;
            private readonly TrackingLocationRequest _request;
            private MarkerAnimation _markerAnimation;

            private readonly HistoryParserOrder _historyParserOrder;

            public HistoryDriverInfoTimer(HistoryParserOrder historyParserOrder, MapManager mapManager)
            {
                _historyParserOrder = historyParserOrder;
                MapManager = mapManager;
                // AutoReset makes Elapsed fire repeatedly; System.Timers.Timer raises it on a
                // thread-pool thread.
                _timer = new Timer { AutoReset = true, Interval = TimeInterval };
                _timer.Elapsed += TimerOnElapsed;

                // Built once from the session credentials and the order, so every poll sends the
                // same request.
                _request = new TrackingLocationRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Plate = historyParserOrder.Plate,
                    BookCode = historyParserOrder.BookCode,
                    ShippingMark = historyParserOrder.HistoryOrderTrip.ShippingMark
                };
            }

            private void TimerOnElapsed(object sender, ElapsedEventArgs e)
            {
                Request();
            }

            /// <summary>
            /// Stops any running cycle and requests once at once, so the marker appears without a
            /// five-second wait, then restarts the interval.
            /// </summary>
            public void Start(Action<TrackingLocationResponse> callback)
            {
                _callback = callback;
                _timer.Stop();
                Request();
                _timer.Start();
            }

            /// <summary>
            /// Being async void, each call is fire-and-forget: overlapping polls can run together,
            /// and errors are dropped by the empty OnError handler.
            /// </summary>
            private async void Request()
            {
                await new TrackingLocationController().OnSubscribe(_request).IsMultiRequest()
                    .OnError((i, response) => { })
                    .OnComplete((response, id) =>
                    {
                        lock (Object)
                        {
                            MoveCar(response);
                            _callback?.Invoke(response);
                        }
                    });
            }

            public void Stop()
            {
                _timer.Stop();
                _timer.Close();
            }

            /// <summary>
            /// Returns null for a missing or origin response, or when the map fails to draw. One
            /// pin labelled with the plate is reused. Several such pins are all removed, and a
            /// fresh pin is drawn.
            /// </summary>
            private Pin DrawVehicleMarker(TrackingLocationResponse response)
            {
                if (response == null || Utils.IsOrigin(response.Lat, response.Lng))
                {
                    return null;
                }

                var pins = GetVehicleMarker(response);
                if (pins != null)
                {
                    if (pins.Count == 1)
                    {
                        return pins[0];
                    }

                    if (pins.Count > 1)
                    {
                        foreach (var pin in pins)
                        {
                            MapManager.RemoveMarker(pin);
                        }
                    }
                }

                var pinX = MapManager.DrawVehicleMarker(HistoryUtils.IcOnMapDefaultBike(_historyParserOrder.CarTypeId), new Position(response.Lat, response.Lng), _request.Plate);
                if (pinX == null)
                {
                    return null;
                }

                // A new animation is made only for a newly drawn pin and first turned toward the
                // destination. A reused pin keeps the previous animation.
                _markerAnimation = new MarkerAnimation(pinX);
                _markerAnimation.Rotate(_historyParserOrder.ToAddress.Lat, _historyParserOrder.ToAddress.Lng);
                return pinX;
            }

            private void MoveCar(TrackingLocationResponse response)
            {
                if (DrawVehicleMarker(response) == null)
                {
                    return;
                }

                var position = new Position(response.Lat, response.Lng);
                // The camera re-centres on the new position only once the rotate-and-move
                // animation calls back.
                _markerAnimation.RotateAndMove(response.Lat, response.Lng, () => { MapManager.MoveCenterCamera(position); });
            }

            private List<Pin> GetVehicleMarker(TrackingLocationResponse response)
            {
                // Compares pin labels with the plate, ignoring case, and skips blank labels. The
                // result is null when the map has no marker list and empty when the response is
                // null.
                return MapManager.Markers?.FindAll(pin => response != null && !string.IsNullOrWhiteSpace(pin.Label) && pin.Label.Equals(_request.Plate, StringComparison.InvariantCultureIgnoreCase));
            }
        }
    }
}
