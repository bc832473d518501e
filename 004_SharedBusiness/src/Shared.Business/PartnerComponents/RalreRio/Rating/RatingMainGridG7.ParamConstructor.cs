/*
 * Builds the rating grid from a RatingParam: pads the top by the safe-area inset except on
 * Android, loads the layout, then passes the parameter to its view model.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Rating;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RatingMainGridG7 : MainGrid
	{
		public RatingMainGridG7(RatingParam param)
		{
			InitPadding();
			InitializeComponent();
			// Runs after InitializeComponent, because it reads the view model from BindingContext
			// as a RatingMainGridG7ViewModel.
			BindingContext.CastObject<RatingMainGridG7ViewModel>().UpdateParam(param);
		}

		private void InitPadding() {
			if(Utils.Android) {
				Padding = new Thickness(0);
				return;
			}
			// Only the top inset is used; the sides and bottom stay zero.
			var inset = NativeHelperService.Current.GetSafeAreaInset();
			Padding = new Thickness(0, inset.Top, 0, 0);
		}
	}
}
