/*
 * Extends the booking page view model with three additions. A message subscription reopens the
 * booking fragment to book again from history. A map setup centres a new MapView on the active
 * booking's pickup address. A news-popup check runs after the booking fragment is shown.
 * UpdateMapInfo reads ActiveBooked.SrcAddress, so that address must be set before it is called.
 */
using System;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Connect;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using static Shared.Core.Resources.FontFamilyCore;
using Shared.Business.Storage.Constant;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.PartnerComponents.CalviRio.Account;
using Shared.Business.Storage.Bo;
using Shared.Core.Interface;

namespace Shared.Business.PartnerComponents.CalviRio
{
    public class BookingPageOfG7ViewModel : BookingPageViewModel
    {

        public BookingPageOfG7ViewModel() : base()
        {
            // The subscription is made in the constructor and keyed on this instance, so each view
            // model adds its own handler. The sender is ignored, and only the BookAgainFromHistory
            // mode is passed on.
            MessagingCenter.Subscribe<ScheduleOrder>(this, "BookAgainByHistory", (sender) =>
            {
                NextFragment.ShowBookingFragment(new Components.Home.Book.BookingFragmentParam(BookingFragmentByTrip.BookAgainFromHistory));
            });
        }

        public void UpdateMapInfo(ContentView contentView)
        {
            ZoomMap zoomMap = ConfigParam.GetZoomMap();
            // The zoom is set from config for each platform: the iOS value on iOS, otherwise the
            // Android one. It is stored in MapZoom before the map is built so that InitialZoom can
            // use it.
            MapZoom = Utils.iOS ? zoomMap.iOS : zoomMap.Android;

            MapView mapView = new MapView()
            {
                InitialPosition = new Position(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng),
                InitialZoom = MapZoom,
            };

            contentView.Content = mapView;
            // MapManager is taken from the new view once it exists, and the my-location setting
            // from the booking page config is then applied to it.
            MapManager = mapView.MapManager;
            BookingPageConfig config = ConfigParam.GetBookingPageConfig();
            MapManager.SetMyLocationEnabled(config.IsMyLocationEnabled);
        }

        protected override void ShowBookingFragment()
        {
            // The news popup check runs only after the base has shown the fragment.
            base.ShowBookingFragment();
            CheckPopupNews();
        }
    }
}
