/*
 * Builds the per-item views of two lists on the booking fragment: a bonus card with an image over
 * a two-line name, and a plain host that shows an item view as it is. Bonus cards read their width
 * and tap command from the page view model through AdvertiseCarouselView. Their image, name and
 * command parameter come from the item itself.
 */
using System;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Shared.Business.Components.Home.Main;
using Shared.Core.Resources;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.SyveToV2.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentSyveTo : MainGrid
    {
        /// <summary>
        /// Returns a View directly. LoadDashboardBonusTemplate calls it inside a DataTemplate, so a
        /// new card is built for each bonus item.
        /// </summary>
        private View LoadAdvertiseItemTemplate()
        {
            var border = new SfBorder
            {
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 10, 10),
                BorderColor = Color.LightGray,
                HasShadow = true,
                ShadowColor = Color.LightGray,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                BorderWidth = 0.5,
                CornerRadius = new Thickness(8)
            };
            // The source is AdvertiseCarouselView, so the path is read from the carousel's binding
            // context rather than from the bonus item. The field must be assigned before this
            // runs, and InitializeComponent assigns it before it creates the bonus list.
            border.SetBinding(VisualElement.WidthRequestProperty,
                new Binding("BindingContext.DashboardBonus.WidthRequest", source: AdvertiseCarouselView));

            var tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.DashboardBonusTapCommand", source: AdvertiseCarouselView));
            // "." passes the tapped bonus item itself as the command parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            border.GestureRecognizers.Add(tapGesture);

            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 10
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            // The image row takes all the height left after the fixed 50-unit name row and the
            // 10-unit row spacing.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            var image = new CachedImage
            {
                DownsampleToViewSize = true,
                BitmapOptimizations = true,
                Aspect = Aspect.AspectFill,
                CacheType = CacheType.All,
                ErrorPlaceholder = Images.IcAboutLogo
            };
            image.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
            Grid.SetRow(image, 0);
            grid.Children.Add(image);

            var nameLabel = new Label
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 10, 10),
                FontSize = FontDimen.Small,
                TextColor = Color.Black,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            // MaxLines 2 with tail truncation keeps the name inside its 50-unit row.
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
            Grid.SetRow(nameLabel, 1);
            grid.Children.Add(nameLabel);

            border.Content = grid;
            return border;
        }

        private View LoadContentItemTemplate()
        {
            var contentView = new ContentView();
            // Binding Content to "." shows the item itself, so each entry of the bound list must
            // itself be a View.
            contentView.SetBinding(ContentView.ContentProperty, new Binding("."));
            return contentView;
        }
    }
}
