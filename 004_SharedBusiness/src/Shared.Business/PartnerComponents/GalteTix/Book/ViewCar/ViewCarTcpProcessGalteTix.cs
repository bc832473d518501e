/*
 * Partner variant of the booking page's map-marker process, whose overrides change only the text
 * put into a pin's info window.
 */
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Components.Home.Main;
using Shared.Core.Resources;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    public class ViewCarTcpProcessGalteTix : ViewCarTcpProcess
    {
        public ViewCarTcpProcessGalteTix(BookingPageViewModel viewModel) : base(viewModel)
        {
        }

        protected override void ShowMarkerTitleCatcherUser(Pin pin, double minDistance)
        {
            // The title is always a fixed one-minute label, and minDistance is ignored.
            ShowInfoWindow(pin, "1 " + Strings.BookComfirmMinuteLable);
        }

        protected override void ShowMarkerEstimateTime(Pin pin, double minDistance)
        {
            // This uses the base class's static formatter to turn minDistance into the title text.
            ShowInfoWindow(pin, ViewCarTcpProcess.FormatTimeForTitleMarker(minDistance));
        }
    }
}
