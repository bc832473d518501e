/*
 * Reuses the back-from-view-car confirm process unchanged when booking again from history, passing
 * only the view model to the base.
 */
using Shared.Business.Components.Home.Book;

namespace Shared.Business.PartnerComponents.CynoVan.Book.Reload
{
    public class BookingConfirmOfXtProcessBookAgainFromHistory : BookingConfirmOfXtProcessBackFromViewCar
    {
        public BookingConfirmOfXtProcessBookAgainFromHistory(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }
    }
}
