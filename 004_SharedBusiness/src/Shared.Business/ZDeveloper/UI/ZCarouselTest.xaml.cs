/*
 * Loads the page's XAML, then hands its carousel control to the view model.
 */
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Shared.Business.ZDeveloper.UI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ZCarouselTest : ContentPage
	{
		public ZCarouselTest ()
		{
			InitializeComponent ();
			// Must follow InitializeComponent, which creates RecommendCarouselView.
			ObjectExtender.CastObject<ZCarouselTestViewModel>(BindingContext).RecommendSlide.CarouselView = RecommendCarouselView;
		}
	}
}
