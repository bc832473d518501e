/*
 * View model for the wait-for-driver screen that, after the base content is set, builds a price
 * frame and exposes it through AlertView.
 */
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Storage;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.Delivery
{
    public class OrderWaitDriverViewModel : WaitDriverFragmentViewModel
    {
        private View _alertView;
        public View AlertView
        {
            get => _alertView;
            set => SetProperty(ref _alertView, value);
        }

        protected override void SetContent()
        {
            base.SetContent();
            ShowPrice();
        }

        private void ShowPrice()
        {
            // The callback replaces the frame's default price detail: a tap opens the driver info
            // page for the active booking instead.
            var price = new OrderWaitDriverPriceAlertFrame(() =>
            {
                LfPopupPage.Next(new OrderDriverInfoDetailPage(new OrderDetailParam
                {
                    BookedHistory = SessionStore.ActiveBooked
                }));
            });
            // Filled before assignment so the bound view shows the price as soon as it appears.
            price.Update();
            AlertView = price;
        }
    }
}
