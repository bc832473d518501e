/*
 * Books an immediate trip. Init points the next fragment at the taxi route and wires the book
 * button to BookingTrip. BookingTrip stops on an out-of-region pickup, sets the vehicle type if
 * needed, stops live nearby-car updates, then books through the confirm process.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.HowRoute;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.CynoVan.Book.HowRoute
{
    public class BookingNowFragmentByRouteOfXt : BookingFragmentByRoute
    {
        private readonly BookingConfirmOfXtViewModel _bookingConfirmOfXtViewModel;

        public BookingNowFragmentByRouteOfXt(BookingConfirmOfXtViewModel viewModel) : base(viewModel)
        {
            // The same object goes to the base constructor; it is kept here under its derived type
            // so BookingTrip can reach BookingConfirmProcess.
            _bookingConfirmOfXtViewModel = viewModel;
        }

        protected override void Init(BookingFragmentViewModel viewModel)
        {
            viewModel.NextFragment.SetTaxiRoute(viewModel.BookingPageViewModel);
            BookingButton = new LabelLabelViewModel<string, string, View>(() => BookingTrip()) {Text = Strings.BookTaxiBtn};
        }

        public override void BookingTrip(ScheduleOrder t = null)
        {
            if (BookingProcess.IsOutRegion())
            {
                UnitDialog
                    .Get()
                    .SetMessage(StringExtender.Formats(Strings.FooterNotSupportAreAddress,
                        ActiveBooked.SrcAddress.FormattedAddress))
                    .ShowAsync();
                // Returning here means no vehicle change or booking happens for an unsupported
                // source address.
                return;
            }

            var vehicleType = ActiveBooked.VehicleType;
            // A missing vehicle type, or one that is not active by default, is replaced by the
            // route's active vehicle.
            if (vehicleType == null || !vehicleType.DefaultActive)
            {
                ActiveBooked.VehicleType = ActiveBooked.GetActiveVehicleInRoute();
            }

            BookingProcess.StopNearCarRealtime();
            _bookingConfirmOfXtViewModel.BookingConfirmProcess.ActionBookCar(e =>
            {
                // Priority and trip type are set only on a successful booking; other results leave
                // ActiveBooked as it was in this callback.
                if (e == ActionBookCarEnum.BookedWithSuccessful)
                {
                    ActiveBooked.Priority = Priority.High;
                    ActiveBooked.BookTripType = BookTripType.Now;
                }
            });
        }
    }
}
