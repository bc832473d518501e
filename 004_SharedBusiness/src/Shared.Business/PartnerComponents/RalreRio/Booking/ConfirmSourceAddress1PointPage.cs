/*
 * Hands the booking parameters and the map control to the page's view model, and keeps the address
 * shimmer placeholder as tall as the element whose size changes.
 */
using Shared.Business.Components.Home.Main.Maps;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfirmSourceAddress1PointPage : Core.Widget.LfContentPage
	{
		public ConfirmSourceAddress1PointPage(ConfirmAddressParams param)
		{
			InitializeComponent();

			var viewModel = BindingContext.CastObject<ConfirmSourceAddress1PointViewModel>();
			// The view model gets both the parameters and the XMap control.
			viewModel.UpdateParam(param, XMap);
		}

		protected override bool IsUseSafeArea() => false;

        private void VisualElement_OnSizeChanged(object sender, EventArgs e)
        {
			var view = sender.CastObject<View>();
			if (view == null) return;

			// The shimmer takes the sender's current height on each size change.
			SfShimmerAddress.HeightRequest = view.Height;
		}
    }
}
