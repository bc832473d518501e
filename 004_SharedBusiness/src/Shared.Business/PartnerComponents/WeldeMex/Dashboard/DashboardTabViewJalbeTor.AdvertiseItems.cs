/*
 * Builds in code the views for two dashboard image lists: advertisement carousel slides and
 * promotional images. Each builder returns a new view tree whose CachedImage takes its Source from
 * the "Image" property of whatever item becomes its binding context, so one call is needed per
 * displayed item. Slide views also reach past their item to the AdvertiseCarouselView's binding
 * context for a shared tap command and size. Promotion views take their size from layout options
 * instead.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Shared.Business.Resources;
using Shared.Core;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    /// <summary>
    /// This page is responsible for storing views and load contents based on the selected scheme.
    /// </summary>
    /// <seealso cref="Xamarin.Forms.Grid" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabViewJalbeTor : Grid
    {
        /// <summary>
        /// Creates the view shown for each slide of the advertisement carousel.
        /// </summary>
        private View CreateAdvertiseSlideItem()
        {
            var slideGrid = new Grid
            {
                HeightRequest = 80d,
                Padding = new Thickness(10d, 5d)
            };

            // The command comes from the carousel's binding context rather than the slide's item,
            // so every slide shares one OnTapCommand.
            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.AdvertiseSlide.OnTapCommand", source: AdvertiseCarouselView));
            // Binding "." passes the slide's own item as the command parameter, which tells the
            // shared command which slide was tapped.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            slideGrid.GestureRecognizers.Add(tapGesture);

            var slideBorder = new SfBorder
            {
                CornerRadius = new Thickness(15d),
                HasShadow = true,
                ShadowColor = Color.LightGray,
                BorderColor = Color.LightGray,
                BorderWidth = 0.5
            };

            var slideImage = new CachedImage();
            // Width and height come from the carousel's AdvertiseSlide settings, so every slide
            // image gets the same explicit size.
            slideImage.SetBinding(VisualElement.WidthRequestProperty,
                new Binding("BindingContext.AdvertiseSlide.CarouselWidth", source: AdvertiseCarouselView));
            slideImage.SetBinding(VisualElement.HeightRequestProperty,
                new Binding("BindingContext.AdvertiseSlide.CarouselHeight", source: AdvertiseCarouselView));
            slideImage.DownsampleToViewSize = true;
            slideImage.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
            slideImage.BitmapOptimizations = true;
            // Fill stretches the image to the bound width and height, so the aspect ratio can be
            // lost.
            slideImage.Aspect = Aspect.Fill;
            slideImage.CacheType = CacheType.All;
            // Shown in place of the image when loading it fails.
            slideImage.ErrorPlaceholder = Shared.Core.Resources.Images.IcAboutLogo;

            slideBorder.Content = slideImage;
            slideGrid.Children.Add(slideBorder);
            return slideGrid;
        }

        /// <summary>
        /// Creates the rounded image view shown for each promotional image.
        /// </summary>
        private View CreatePromotionImageItem()
        {
            var imageBorder = new SfBorder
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

            var promotionImage = new CachedImage();
            promotionImage.DownsampleToViewSize = true;
            promotionImage.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
            promotionImage.BitmapOptimizations = true;
            // AspectFill keeps the aspect ratio and crops the image to cover the rounded border.
            promotionImage.Aspect = Aspect.AspectFill;
            promotionImage.CacheType = CacheType.All;
            promotionImage.ErrorPlaceholder = Shared.Core.Resources.Images.IcAboutLogo;

            imageBorder.Content = promotionImage;
            return imageBorder;
        }
    }
}
