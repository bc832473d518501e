/*
 * Runs the trip confirmation screen on top of BookingSuperProcess. Start fills the pickup and
 * destination labels from ActiveBooked, redraws the map markers, shows directions and, two seconds
 * after the directions callback, asks for nearby cars. ActionLocationBtn re-centres on the device
 * location. When the device is away from the pickup, it may reset the pickup, redraw its marker
 * and directions, and reverse-geocode a new address. The static helpers turn a vehicle's price
 * fields into display text: a single amount or a "min - max" range.
 */
using Newtonsoft.Json;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Models.Extender;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System;
using System.Threading.Tasks;
using Shared.Core.Constant;
using Shared.Core.JLocation;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Location = Xamarin.Essentials.Location;
using Position = Xamarin.Forms.GoogleMaps.Position;

namespace Shared.Business.Components.Home.Confirm
{
    public class ConfirmProcess : BookingSuperProcess
    {
        /// <summary>
        /// Property reads through this view model, so it must be set before any method that touches
        /// Property runs; the constructor sets it.
        /// </summary>
        public IConfirmProcess ViewModel { get; set; }

        public ConfirmFragmentProperty Property => ViewModel.Property;

        public ConfirmProcess(BookingPageViewModel bookingPageViewModel, IConfirmProcess viewModel) : base(
            bookingPageViewModel)
        {
            ViewModel = viewModel;
        }

        public void Start()
        {
            // A blank display address falls through UpdateViewSrcAddress to the NoAddress text and
            // clears the stored pickup name and formatted address.
            UpdateViewSrcAddress(ActiveBooked.SrcAddress.GetDisplayAddress());
            if (ActiveBooked.IsValidDstAddress())
            {
                Property.SetDstAddressTextAndRightIcon(ActiveBooked.DstAddress.GetDisplayAddress());
                // The second destination is only shown when the first one is valid.
                if (ActiveBooked.IsValidDstAddress2())
                {
                    Property.SetDstAddress2TextAndRightIcon(ActiveBooked.DstAddress2.GetDisplayAddress());
                }
            }
            else
            {
                // With no valid destination, the label shows a prompt and the distance is reset to
                // 0; the price helpers below return empty text for any distance of zero or less.
                Property.SetDstAddressTextAndRightIcon(Strings.BookSelectedAddressToBtn);
                ActiveBooked.UpdateDistance(0);
            }

            OnMapReady();

            // The nearby-car request runs in a continuation 2000 ms after the directions callback
            // fires, and nothing waits for it.
            ViewModel.ShowDirections(b => { Task.Delay(2000).ContinueWith(task => { RequestNearCarByConfirm(); }); });
        }

        private void RequestNearCarByConfirm()
        {
            RequestNearCar();
        }

        private void OnMapReady()
        {
            MapManager.Clear();
            MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
            MapManager.DrawEndMarker(ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name, Property.DstAddressVm.Marker);
            MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, ActiveBooked.DstAddress2.Name);
            MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or catch its exceptions.
        /// </summary>
        public async void ActionLocationBtn()
        {
            var isEnabledGps = await FuseLocationService.EnableGps();
            if (!isEnabledGps)
            {
                Toast.Show(Strings.GpsNetworkNotGetLocation, ToastDuration.Long);
                FuseLocationService.OpenLocationSettings();
                return;
            }

            // If the session has no fix yet, wait for one; if the wait also gives the origin, show
            // a toast and stop before touching the map.
            if (SessionStore.IsOrigin())
            {
                Location location = await FuseLocationService.GetLocationWaitingAsync();
                if (location.IsOrigin())
                {
                    Toast.Show(Strings.GpsNetworkNotGetLocation, ToastDuration.Long);
                    return;
                }

                SessionStore.LastLocation = location;
            }

            // A device location within range of the pickup only moves the camera; any other
            // location rebuilds the pickup view below.
            if (MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, SessionStore.CurrentLocation))
            {
                MapManager.MoveCameraToMyLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            }
            else
            {
                Position position = SessionStore.CurrentLocation;
                await MapManager.MoveCameraAsync(position);
                ViewModel.RemoveDirections();
                var bookingPageConfig = ConfigParam.GetBookingPageConfig();
                // Compares the pickup's age in seconds with MaxTimeBetween. For example, a pickup
                // set 600 s ago with a limit of 300 is reinitialised from LastLocation; a younger
                // one keeps its coordinates for the marker and geocoding.
                if (DateTimeExtender.CurrentSeconds(DateTime.Now) -
                    DateTimeExtender.CurrentSeconds(ActiveBooked.SrcAddress.LastTime.DateTime) >
                    bookingPageConfig.MaxTimeBetween)
                {
                    ActiveBooked.InitSrcAddress(SessionStore.LastLocation);
                }

                // The old start marker is removed first so that only one start marker stays on the
                // map.
                MapManager.RemoveStartMarker();
                MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
                ViewModel.ShowDirections(b => { });
                if (Utils.IsNetConnected())
                {
                    // Reverse-geocodes the pickup coordinates. A result is stored and shown; a
                    // null result or no network falls through to UpdateViewSrcAddress with no
                    // argument, which clears the address and shows NoAddress.
                    var startAddress = await new GetAddressController().Post(new BaGeocodingRequest
                    {
                        Lat = ActiveBooked.SrcAddress.Lat,
                        Lng = ActiveBooked.SrcAddress.Lng,
                    });
                    if (startAddress != null)
                    {
                        ActiveBooked.SrcAddress.FormattedAddress = startAddress.GetAddress();
                        UpdateViewSrcAddress(ActiveBooked.SrcAddress.FormattedAddress);
                        return;
                    }
                }

                UpdateViewSrcAddress();
            }
        }

        /// <summary>
        /// Null, empty or whitespace input clears the pickup's stored name and formatted address
        /// when a pickup exists, then shows NoAddress. Any other input is shown as given.
        /// </summary>
        private void UpdateViewSrcAddress(string formatAddress = null)
        {
            if (string.IsNullOrWhiteSpace(formatAddress))
            {
                if (ActiveBooked.SrcAddress != null)
                {
                    ActiveBooked.SrcAddress.FormattedAddress = string.Empty;
                    ActiveBooked.SrcAddress.Name = string.Empty;
                }

                Property.SetFromAddressText(Strings.NoAddress);
                return;
            }

            Property.SetFromAddressText(formatAddress);
        }

        /// <summary>
        /// Returns passenger text, driver text, a range flag and the matched vehicle. A vehicleId
        /// of 0, a null or empty ChildPrices, or no vehicle with that CarType gives two empty
        /// strings, false and null. Find takes the first match.
        /// </summary>
        public static Tuple<string, string, bool, VehicleWithPriceV3> GetVehiclePrice(int vehicleId, ActiveBookedStore activeBooked)
        {
            var vehicles = activeBooked.ChildPrices;
            if (vehicleId == 0 || vehicles == null || vehicles.Count == 0)
                return new Tuple<string, string, bool, VehicleWithPriceV3>(string.Empty, string.Empty, false, null);
            var activeVehicle = vehicles.Find(item => item.CarType == vehicleId);
            if (activeVehicle == null)
                return new Tuple<string, string, bool, VehicleWithPriceV3>(string.Empty, string.Empty, false, null);
            var confirmConfig = ConfigParam.GetConfirmConfig();
            // The config's IsFixPrice value is passed as the isThousand flag to both formatters.
            var passengerPriceText = FormatPriceByPromotionOfAllVehicle(activeBooked.DistanceAb, activeVehicle,
                confirmConfig.IsFixPrice);
            var driverPriceText = FormatPriceOfAllVehicle(activeBooked.DistanceAb, activeVehicle,
                confirmConfig.IsFixPrice);
            // This uses the same range test as the passenger formatter, so the flag is true
            // exactly when that text is a range.
            var showPriceRange = activeVehicle.Price >= 0 && activeVehicle.MaxPrice > 0 &&
                                 activeVehicle.Price != activeVehicle.MaxPrice;
            return new Tuple<string, string, bool, VehicleWithPriceV3>(passengerPriceText, driverPriceText,
                showPriceRange, activeVehicle);
        }

        public static string FormatPriceByPromotionOfAllVehicle(int distanceAb, VehicleWithPriceV3 activeVehicle,
            bool isThousand = true)
        {
            if (distanceAb <= 0 || activeVehicle == null)
                return string.Empty;

            // A range is always formatted by thousand, whatever isThousand says. Price 50 with
            // MaxPrice 70 gives a range; Price 50 with MaxPrice 50 or 0 gives one amount.
            if (activeVehicle.Price >= 0 && activeVehicle.MaxPrice > 0 &&
                activeVehicle.Price != activeVehicle.MaxPrice)
            {
                return FormatMoney(activeVehicle.Price, true) + " - " + FormatMoney(activeVehicle.MaxPrice, true);
            }

            return FormatMoney(activeVehicle.Price, isThousand);
        }

        public static string FormatPriceOfAllVehicle(int distanceAb, VehicleWithPriceV3 activeVehicle,
            bool isThousand = true)
        {
            if (distanceAb <= 0 || activeVehicle == null)
                return string.Empty;
            // Driver prices use the range test too, but a single driver price of zero or less
            // returns empty text instead of a formatted amount.
            if (activeVehicle.DriverMaxPrice > 0 && activeVehicle.DriverPrice >= 0 &&
                activeVehicle.DriverMaxPrice != activeVehicle.DriverPrice)
            {
                return FormatMoney(activeVehicle.DriverPrice, isThousand) + " - " +
                       FormatMoney(activeVehicle.DriverMaxPrice, isThousand);
            }

            if (activeVehicle.DriverPrice <= 0)
                return string.Empty;
            return FormatMoney(activeVehicle.DriverPrice, isThousand);
        }

        /// <summary>
        /// Applies the driver-price rules to PriceCarTypeItem's Price and MaxPrice, with isThousand
        /// honoured for both ends of a range.
        /// </summary>
        public static string FormatGoPriceOfAllVehicle(int distanceAb, PriceCarTypeItem activeVehicle,
            bool isThousand = true)
        {
            if (distanceAb <= 0 || activeVehicle == null)
                return string.Empty;
            if (activeVehicle.MaxPrice > 0 && activeVehicle.Price >= 0 && activeVehicle.MaxPrice != activeVehicle.Price)
            {
                return FormatMoney(activeVehicle.Price, isThousand) + " - " +
                       FormatMoney(activeVehicle.MaxPrice, isThousand);
            }

            if (activeVehicle.Price <= 0)
                return string.Empty;
            return FormatMoney(activeVehicle.Price, isThousand);
        }

        /// <summary>
        /// A false flag uses Utils.FormatMoney; a true flag uses Utils.FormatMoneyByThousand.
        /// </summary>
        public static string FormatMoney(double money, bool isThousand)
        {
            return !isThousand ? Utils.FormatMoney(money) : Utils.FormatMoneyByThousand(money);
        }
    }
}
