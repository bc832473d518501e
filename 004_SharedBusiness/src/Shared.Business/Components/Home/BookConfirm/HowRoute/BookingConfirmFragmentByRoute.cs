/*
 * Confirm-screen version of the by-route booking fragment. Init points the view model's next
 * fragment at the taxi route for the booking page and builds a booking button labelled with the
 * taxi-booking text. Booking requests go to the confirm view model rather than to the base flow.
 */
using FFImageLoading.Extensions;
using Shared.Business.Components.Home.Book.HowRoute;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.BookConfirm;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.Reload;
using Shared.Business.Components.Home.BookConfirm.Reload;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.BookConfirm.HowRoute
{
  public class BookingConfirmFragmentByRoute : BookingFragmentByRoute
  {
    private readonly BookingConfirmFragmentViewModel _bookingConfirmFragmentViewModel;

    public BookingConfirmFragmentByRoute(BookingConfirmFragmentViewModel viewModel) : base(viewModel)
    {
      // This is kept in a field typed as the confirm view model so that BookingTrip can call it
      // directly, without a cast.
      _bookingConfirmFragmentViewModel = viewModel;
    }

    protected override void Init(BookingFragmentViewModel viewModel)
    {
      viewModel.NextFragment.SetTaxiRoute(viewModel.BookingPageViewModel);

      // The button handler calls BookingTrip with no argument. The override receives a null
      // ScheduleOrder and forwards it unchanged.
      BookingButton = new LabelLabelViewModel<string, string, View>(() => { BookingTrip(); }) { Text = Strings.BookTaxiBtn };
    }

    public override void BookingTrip(ScheduleOrder t = null)
    {
      // Whatever t holds, including null, goes straight to the confirm view model, which makes the
      // actual booking call.
      _bookingConfirmFragmentViewModel.BookingTrip(t);
    }
  }
}
