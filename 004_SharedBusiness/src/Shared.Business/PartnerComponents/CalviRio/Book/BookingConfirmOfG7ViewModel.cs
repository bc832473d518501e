/*
 * Sets up the G7 confirm-booking screen with its own fragment property and promotion view model.
 * After the base content is set, it asks for the user's sale-off codes in the background and shows
 * how many came back as the promotion badge number.
 */
using System.Threading.Tasks;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.PartnerComponents.CynoVan.Book;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller;

namespace Shared.Business.PartnerComponents.CalviRio.Book
{
  public class BookingConfirmOfG7ViewModel : BookingConfirmOfXtViewModel
  {
    protected override void InitConfirmBookingProperty()
    {
      // The tap lambda reads ConfirmBookingProperty only when a tap happens, after this assignment
      // has finished.
      ConfirmBookingProperty = new ConfirmBookingFragmentPropertyOfG7
      {
        PromotionViewModel = new PromotionViewModel(() => ConfirmBookingProperty?.TappedPromotion(BookingConfirmProcess))
      }.InitVehicleType();
    }

    protected override void SetContent()
    {
      base.SetContent();

      // Not awaited, so SetContent returns before the badge request completes.
      Task.Run(GetSaleOffNumber);
    }

    private async void GetSaleOffNumber()
    {
      var request = new GetSaleOffCodeV5Request
      {
        PhoneNumber = Storage.SessionStore.User.Phone,
        Password = Storage.SessionStore.User.Password
      };

      await new GetSaleOffCodeV5Controller().OnSubscribe(request)
      .OnError((i, response) => { })
      .OnNoResult((res) => { })
      .OnFinish(() => { })
      .OnComplete((response) =>
      {
        // A null PromotionList gives a badge count of 0.
        ConfirmBookingProperty.PromotionViewModel.UpdateBadgeNumber(response.PromotionList?.Count ?? 0);
      });
    }
  }
}
