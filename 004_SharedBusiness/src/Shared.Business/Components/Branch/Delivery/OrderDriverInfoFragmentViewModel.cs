/*
 * Chooses the price alert shown while waiting for a driver: UpdatePrice installs an
 * OrderWaitDriverPriceAlertFrame whose action opens the driver info detail, passing
 * IsVisibleFinish to select the destination.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;

namespace Shared.Business.Components.Branch.Delivery
{
    public class OrderDriverInfoFragmentViewModel : DriverInfoFragmentViewModel
    {
        protected override void UpdatePrice()
        {
            ShowPrice();
        }

        private void ShowPrice()
        {
            var price = new OrderWaitDriverPriceAlertFrame(() => OrderUtils.ShowOrderDriverInfoDetail(IsVisibleFinish));
            price.Update();
            AlertView = price;
        }
    }
}
