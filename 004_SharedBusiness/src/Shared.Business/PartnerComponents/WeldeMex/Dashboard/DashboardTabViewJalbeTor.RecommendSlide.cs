/*
 * Builds each recommendation slide: a padded grid whose tap runs the slide section's OnTapCommand
 * with the item, holding a rounded, shadowed border around an image sized to the carousel.
 */
using System.Linq;
using FFImageLoading;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using Shared.Core.Resources;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Picker;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabViewJalbeTor : Grid
    {
        /// <summary>
        /// This runs once per realized item through CreateRecommendItemTemplate. It relies on
        /// InitializeComponent having assigned RecommendCarouselView before any items appear.
        /// </summary>
        private object LoadDataTemplate()
        {
            var tapGesture = new TapGestureRecognizer();
            // The item is the BindingContext here, so the command and sizes are read from the page
            // view model through the carousel's own BindingContext.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Xamarin.Forms.Binding("BindingContext.RecommendSlide.OnTapCommand", source: RecommendCarouselView));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Xamarin.Forms.Binding("."));

            var image = new CachedImage
            {
                DownsampleToViewSize = true,
                BitmapOptimizations = true,
                Aspect = Aspect.Fill,
                CacheType = FFImageLoading.Cache.CacheType.All,
                ErrorPlaceholder = Images.IcAboutLogo
            };
            // With Aspect.Fill the image is stretched, not cropped, to the carousel's bound width
            // and height.
            image.SetBinding(VisualElement.WidthRequestProperty, new Xamarin.Forms.Binding("BindingContext.RecommendSlide.CarouselWidth", source: RecommendCarouselView));
            image.SetBinding(VisualElement.HeightRequestProperty, new Xamarin.Forms.Binding("BindingContext.RecommendSlide.CarouselHeight", source: RecommendCarouselView));
            image.SetBinding(CachedImage.SourceProperty, new Xamarin.Forms.Binding("Image"));

            return new Grid
            {
                Padding = new Thickness(10, 5),
                GestureRecognizers =
                {
                    tapGesture
                },
                Children =
                {
                    new SfBorder
                    {
                        Content = image,
                        CornerRadius = new Thickness(15),
                        HasShadow = true,
                        ShadowColor = Color.LightGray,
                        BorderColor = Color.LightGray,
                        BorderWidth = 0.5f
                    }
                }
            };
        }
    }
}
