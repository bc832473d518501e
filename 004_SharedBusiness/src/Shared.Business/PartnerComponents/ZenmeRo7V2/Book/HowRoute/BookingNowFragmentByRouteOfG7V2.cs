/*
 * Runs the route-based "book now" step of a taxi booking flow. Init points the next fragment at
 * the taxi route and sets up a booking button whose tap calls BookingTrip. BookingTrip rejects
 * out-of-region pickups with a dialog, may replace the vehicle type, stops realtime nearby-car
 * updates, then books through the confirm view model's process. A successful booking marks the
 * trip as high priority and as a taxi-route trip.
 */
using Shared.Business.Components.Home.Book.HowRoute;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Storage.Bo;
using Shared.Connect;
using Shared.Connect.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;

#pragma warning disable 1591

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book.HowRoute
{
    public class BookingNowFragmentByRouteOfG7V2: BookingFragmentByRoute
    {
        /// <summary>
        /// Holds the view model as its derived type so that this class can reach its confirm
        /// process.
        /// </summary>
        protected readonly BookingConfirmOfG7V2ViewModel SelfViewModel;
        /// <summary>
        /// Because of `new`, code in this class uses the view model's confirm process, while code
        /// typed as the base class still sees the base member.
        /// </summary>
        protected new BookingConfirmProcess BookingConfirmProcess => SelfViewModel.BookingConfirmProcess;

        public BookingNowFragmentByRouteOfG7V2(BookingConfirmOfG7V2ViewModel viewModel) : base(viewModel)
        {
            SelfViewModel = viewModel;
        }

        protected override void Init(Components.Home.Book.BookingFragmentViewModel viewModel)
        {
            viewModel.NextFragment.SetTaxiRoute(viewModel.BookingPageViewModel);
            BookingButton = new LabelLabelViewModel<string, string, View>(() => BookingTrip())
            {
                Text = Strings.BookTaxiBtn,
            };
        }

        public override void BookingTrip(ScheduleOrder t = null)
        {
            // Out-of-region pickups only show a message with the formatted source address; no
            // vehicle change or booking happens.
            if (BookingProcess.IsOutRegion())
            {
                var addressName = ActiveBooked.SrcAddress.FormattedAddress;
                UnitDialog.Get().SetMessage(Strings.FooterNotSupportAreAddress.Formats(addressName)).ShowAsync();
                return;
            }

            var lastVehicleType = ActiveBooked.VehicleType;
            // Cho phép chọn xe cũ
            if (lastVehicleType == null || !lastVehicleType.DefaultActive)
            {
                // Nếu thay đổi xe thì cập nhật cho thuộc tính đang sửa
                ActiveBooked.VehicleType = ActiveBooked.GetActiveVehicleInRoute();
            }

            BookingProcess.StopNearCarRealtime();

            BookingConfirmProcess.ActionBookCar(e =>
            {
                // Only a success result changes the booking; any other result leaves Priority and
                // BookTripType unchanged.
                if (e == ActionBookCarEnum.BookSuccess)
                {
                    ActiveBooked.Priority = Priority.High;
                    ActiveBooked.BookTripType = BookTripType.TaxiRoute;
                }
            });
        }

        public override bool UpdateLandmarkRouteVehicle(double lat, double lng)
        {
            var changedList = ActiveBooked.UpdateFullByLocation(lat, lng, ViewModel.UpdateViewWhenChangedRoute);
            // Returns true when the update reports at least one change, and false for an empty
            // list.
            return !changedList.Empty();
        }
    }
}
