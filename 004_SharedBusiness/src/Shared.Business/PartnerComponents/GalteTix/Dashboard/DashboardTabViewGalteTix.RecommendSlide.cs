/*
 * Builds the view for one recommendation carousel item: a padded grid catches taps and holds a
 * rounded, shadowed border around a cached image. Size and tap command bind through
 * RecommendCarouselView's BindingContext.RecommendSlide, while the image source and command
 * parameter bind to the item itself.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Shared.Core.Resources;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[XamlFilePath("PartnerComponents/GalteTix/Dashboard/DashboardTabViewGalteTix.xaml")]
	public partial class DashboardTabViewGalteTix : Grid
	{
		private object CreateRecommendSlideItem()
		{
			var container = new Grid
			{
				Padding = new Thickness(10, 5)
			};

			var tapGesture = new TapGestureRecognizer();
			// The source is the carousel, not the item, because the item's own binding context is
			// the slide data and not the object that holds OnTapCommand.
			tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
				new Binding("BindingContext.RecommendSlide.OnTapCommand", source: RecommendCarouselView));
			// Binding to "." hands the tapped item itself to the command.
			tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
			container.GestureRecognizers.Add(tapGesture);

			var border = new SfBorder
			{
				CornerRadius = new Thickness(15),
				HasShadow = true,
				ShadowColor = Color.LightGray,
				BorderColor = Color.LightGray,
				BorderWidth = 0.5
			};

			var image = new CachedImage();
			image.SetBinding(VisualElement.WidthRequestProperty,
				new Binding("BindingContext.RecommendSlide.CarouselWidth", source: RecommendCarouselView));
			image.SetBinding(VisualElement.HeightRequestProperty,
				new Binding("BindingContext.RecommendSlide.CarouselHeight", source: RecommendCarouselView));
			// Downsampling works from the view size, which here comes from the width and height
			// bound just above.
			image.DownsampleToViewSize = true;
			image.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
			image.BitmapOptimizations = true;
			image.Aspect = Aspect.Fill;
			image.CacheType = CacheType.All;
			// This placeholder appears when loading the bound image fails.
			image.ErrorPlaceholder = Images.IcAboutLogo;

			border.Content = image;
			container.Children.Add(border);

			return container;
		}
	}
}
