/*
 * Builds, in code, the item templates for two image collections in the booking view; each template
 * call creates fresh controls per item. Advertise slides are a bordered image inside a tappable
 * grid. Their tap command and image size are bound through AdvertiseCarouselView to its
 * BindingContext.AdvertiseSlide. The tapped item itself is passed as the command parameter. Plain
 * image items are a bordered, cropped image with spacing on the right.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Shared.Core.Resources;
using Shared.Business.Resources;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentSyveTo : Components.Home.Main.MainGrid
    {
        private DataTemplate CreateAdvertiseSlideTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    HeightRequest = 80d,
                    Padding = new Thickness(10d, 5d)
                };

                var tapGesture = new TapGestureRecognizer();
                // The source is the carousel, not the slide item, so the command is looked up on
                // the carousel's binding context and shared by all slides.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.AdvertiseSlide.OnTapCommand", source: AdvertiseCarouselView));
                // The "." path binds to the item itself, so the command receives the tapped slide.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapGesture);

                var border = new SfBorder
                {
                    CornerRadius = new Thickness(15d),
                    HasShadow = true,
                    ShadowColor = Color.LightGray,
                    BorderColor = Color.LightGray,
                    BorderWidth = 0.5
                };

                var image = new CachedImage
                {
                    DownsampleToViewSize = true,
                    BitmapOptimizations = true,
                    Aspect = Aspect.Fill,
                    CacheType = CacheType.All,
                    ErrorPlaceholder = Images.IcAboutLogo
                };
                // Every slide takes the carousel's width and height. With Aspect.Fill the picture
                // is stretched to exactly that box, even if this distorts it.
                image.SetBinding(VisualElement.WidthRequestProperty,
                    new Binding("BindingContext.AdvertiseSlide.CarouselWidth", source: AdvertiseCarouselView));
                image.SetBinding(VisualElement.HeightRequestProperty,
                    new Binding("BindingContext.AdvertiseSlide.CarouselHeight", source: AdvertiseCarouselView));
                // The item's Image property supplies the picture; if loading fails, the about logo
                // is shown instead.
                image.SetBinding(CachedImage.SourceProperty, new Binding("Image"));

                border.Content = image;
                grid.Children.Add(border);
                return grid;
            });
        }

        private DataTemplate CreateImageItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // The 10-unit right margin separates neighbouring items. FillAndExpand lets the
                // border take whatever size its container gives.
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

                var image = new CachedImage
                {
                    DownsampleToViewSize = true,
                    BitmapOptimizations = true,
                    Aspect = Aspect.AspectFill,
                    CacheType = CacheType.All,
                    ErrorPlaceholder = Images.IcAboutLogo
                };
                image.SetBinding(CachedImage.SourceProperty, new Binding("Image"));

                border.Content = image;
                return border;
            });
        }
	}
}
