/*
 * Provides the G7V2 center marker, which draws no start marker and ignores camera-idle events.
 * When it is built, it subscribes once to a location change: the first position unsubscribes the
 * handler and is passed to the booking process as a region change. Moving the camera without
 * loading the source only sets the camera-idle lock.
 */
using Shared.Business.Components;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public partial class BookingConfirmOfG7V2ViewModel
    {
        private class NoPinModelG7V2ViewModel : PinModelViewModel
        {
            public NoPinModelG7V2ViewModel(BookingConfirmOfG7V2ViewModel viewModel) : base(viewModel)
            {
                SubscribeLocationChanged((position) =>
                {
                    UnsubscribeLocationChanged();
                    MoveCenterCameraWithLoadSrcAddress(position);
                });
            }

            public override void MoveCenterCameraWithLoadSrcAddress(Position position, float zoom = 0)
            {
                // The zoom argument is ignored; only the position reaches the booking process.
                BookingProcess.OnRegionChangeCompleted(position);
            }

            public override void MoveCenterCameraNotLoadSrcAddress(Position position)
            {
                LockCameraIdled = true;
            }

            public override void DrawStartMarker(Position position)
            {
            }

            public override void CameraIdled(CameraPosition cameraPosition)
            {
            }
        }
    }
}
