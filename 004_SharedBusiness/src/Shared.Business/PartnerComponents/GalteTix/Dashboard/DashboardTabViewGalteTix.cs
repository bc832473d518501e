/*
 * Builds two item templates for dashboard advertisements: a tappable slide and a plain image card.
 * Both wrap a cached, downsampled image, bound to each item's Image property, in a rounded,
 * shadowed border, and fall back to the about logo if loading fails. The slide template reads its
 * tap command and image size from AdvertiseCarouselView's binding context rather than from the
 * item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;
using SyncResource = Shared.Core.Resources;
using SharedBusinessResource = Shared.Business.Resources;
using Shared.Core.Converter;
using Syncfusion.ListView.XForms;
using Shared.Business.PartnerComponents.GalteTix.Dashboard;
using Syncfusion.XForms.Border;
using FFImageLoading.Forms;
using FFImageLoading.Cache;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
	public partial class DashboardTabViewGalteTix : Grid
	{
		private DataTemplate CreateAdvertiseSlideTemplate()
		{
			return new DataTemplate(() =>
			{
				var slideGrid = new Grid
				{
					HeightRequest = 80d,
					Padding = new Thickness(10d, 5d)
				};

				var tapGesture = new TapGestureRecognizer();
				// The slide's own BindingContext is the item, so the command is reached through
				// the carousel's context, on its AdvertiseSlide object.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.AdvertiseSlide.OnTapCommand", source: AdvertiseCarouselView));
				// "." passes the tapped item itself as the command parameter.
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				slideGrid.GestureRecognizers.Add(tapGesture);

				var border = new SfBorder
				{
					CornerRadius = new Thickness(15d),
					HasShadow = true,
					ShadowColor = Color.LightGray,
					BorderColor = Color.LightGray,
					BorderWidth = 0.5
				};

				var image = new CachedImage();
				// Width and height follow the carousel's CarouselWidth and CarouselHeight, and
				// Aspect.Fill below stretches the picture to exactly that box.
				image.SetBinding(VisualElement.WidthRequestProperty, new Binding("BindingContext.AdvertiseSlide.CarouselWidth", source: AdvertiseCarouselView));
				image.SetBinding(VisualElement.HeightRequestProperty, new Binding("BindingContext.AdvertiseSlide.CarouselHeight", source: AdvertiseCarouselView));
				image.DownsampleToViewSize = true;
				image.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
				image.BitmapOptimizations = true;
				image.Aspect = Aspect.Fill;
				image.CacheType = CacheType.All;
				image.ErrorPlaceholder = SyncResource.Images.IcAboutLogo;

				border.Content = image;
				slideGrid.Children.Add(border);
				return slideGrid;
			});
		}

		private DataTemplate CreateAdvertiseImageTemplate()
		{
			return new DataTemplate(() =>
			{
				var border = new SfBorder
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.FillAndExpand,
					CornerRadius = new Thickness(15d),
					Padding = new Thickness(0d),
					Margin = new Thickness(0d, 0d, 10d, 0d),
					HasShadow = true,
					ShadowColor = Color.LightGray,
					BorderColor = Color.LightGray,
					BorderWidth = 0.5
				};

				var image = new CachedImage();
				image.DownsampleToViewSize = true;
				image.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
				image.BitmapOptimizations = true;
				// AspectFill crops instead of stretching, filling the border, which expands to its
				// container.
				image.Aspect = Aspect.AspectFill;
				image.CacheType = CacheType.All;
				image.ErrorPlaceholder = SyncResource.Images.IcAboutLogo;

				border.Content = image;
				return border;
			});
		}
	}
}
