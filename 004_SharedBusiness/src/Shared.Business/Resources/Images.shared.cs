/*
 * Holds image resource names as static string members of a class derived from the core Images
 * class, plus two lists of such names. Most members return fixed names; a few call ResValue.Get
 * with a key and a second name, or reuse another member such as LogoAbout. Both lists are built
 * once when the type initializes.
 */
using System.Collections.Generic;
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public class Images : Core.Resources.Images
    {
        public static string SplashScreen => "splashscreen";

        /// <summary>
        /// Built at type initialization by reading the four route properties declared below; their
        /// later position does not matter because they are properties returning constants, not
        /// fields. Entry order is taxi, car, tram, truck; readonly only stops the field being
        /// reassigned, the list itself stays modifiable.
        /// </summary>
        public static readonly List<string> MapRouteIcon = new()
        {
            IcRouteTaxi,
            IcRouteCar,
            IcRouteTram,
            IcRouteTruck
        };

        public static string IcMenu => "ic_menu";
        public static string IcMarkerEnd => "ic_marker_end";
        public static string IcMarkerEnd1 => "ic_marker_end_1";
        public static string IcMarkerEnd2 => "ic_marker_end_2";
        public static string IcMarkerStart => "ic_marker_start";
        public static string IcPickUp => "ic_pick_up";

        public static string IcMapConfirm => "ic_map_confirm";

        public static string IcTypeAll => "ic_type_tatca";
        /// <summary>
        /// Passes LogoAbout as the second argument, tying this entry to that property's name.
        /// </summary>
        public static string IcHistoryCar => ResValue.Get(nameof(IcHistoryCar), LogoAbout);
        public static string IcBikeNear => "ic_bike_near";
        public static string IcCarSevenSeat => "ic_car_seven_seat";
        public static string IcCarTracking => "ic_car_traking";
        public static string IcContractCar => "ic_contract_car";
        public static string IcSmartCar => "ic_smart_car";
        public static string IcTramCar => "ic_tram_car";
        public static string IcTruckCar => "ic_truck_car";
        public static string IcVipCar => "ic_vip_car";
        public static string IcRouteTaxi => "ic_route_taxi";
        public static string IcRouteCar => "ic_route_car";
        public static string IcRouteTram => "ic_route_tram";
        public static string IcRouteTruck => "ic_route_truck";
        public static string DashBoardLogo => "dashboard_logo";
        public static string LogoAbout => "logo_about";
        public static string IcCarDriver => "ic_car_driver";

        /// <summary>
        /// Entries are literals; the first equals IcTypeAll's value but is not read from it, so
        /// changing IcTypeAll leaves this list unchanged.
        /// </summary>
        public static readonly List<string> MapVehicleIcon = new()
        {
            "ic_type_tatca",
            "ic_type_4_cho",
            "ic_type_4_cho_nho",
            "ic_type_7_cho"
        };

        /// <summary>
        /// Always the same name as LogoAbout, with no key of its own.
        /// </summary>
        public static string IcCallCompanyLogo => LogoAbout;
        public static string IcRouteDefault => ResValue.Get(nameof(IcRouteDefault), "ic_route_default");
        public static string IcRouteTaxiBanner => "ic_route_taxi_banner";
        public static string IcRouteAirportBanner => "ic_route_airport_banner";
        public static string RoutePopupImage => "route_popup_image";
        public static string ThankPopup => "popup_thanks";
        public static string BgSignin => ResValue.Get(nameof(BgSignin), "bg_menu");
        /// <summary>
        /// Composite format string with two placeholders; for example
        /// string.Format(WalletRechargeImageFilename, 1, 2) yields "ViTien_1_2.png".
        /// </summary>
        public static string WalletRechargeImageFilename => "ViTien_{0}_{1}.png";

        /// <summary>
        /// Book now buton for dashboard
        /// </summary>
        public static string BookNowBtn => "book_now_btn";
    }
}
