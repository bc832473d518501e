/*
 * Adapts the NextRoute flow to orders by putting order-specific pieces in place: a new
 * TripOrderResource for the active booking, an OrderConfirmPage pushed onto the page map, and the
 * wait-driver and driver-info fragments shown through the page view model.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;

namespace Shared.Business.Components.Branch.Delivery
{
	public class NextRoutbriraVel : NextRoute
	{
		public NextRoutbriraVel(IPageViewModel pageViewModel) : base(pageViewModel)
		{
		}

		protected override void InitTripResource()
		{
			SessionStore.ActiveBooked.Resource = new TripOrderResource();
		}

		public override void ShowConfirmFragment(ConfirmFragmentParam param)
		{
			PageMap.Next(new OrderConfirmPage(param));
		}

		public override void ShowViewCarFragment()
		{
			IPageViewModel.ShowView(new OrderWaitDriverFragment(), null);
		}

		public override void ShowViewCarDriverInfoFragment()
		{
			IPageViewModel.ShowView(new OrderDriverInfoFragment(), null);
		}
	}
}
