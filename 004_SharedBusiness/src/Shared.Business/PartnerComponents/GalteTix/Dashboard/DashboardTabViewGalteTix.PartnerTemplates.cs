/*
 * Builds two dashboard views in code: a partner card and a bold header label for the
 * place-priority section. The card's image and name come from data bindings. The header's font
 * comes from a lookup that checks this view's own resources first and then the application's.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Shared.Core.Resources;
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    public partial class DashboardTabViewGalteTix : Grid
    {
        /// <summary>
        /// Static because it reads no instance state; each call builds a new card tree, so cards
        /// never share views.
        /// </summary>
        private static object LoadPartnerItemTemplate()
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

            var content = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 10
            };
            // The star row takes whatever height the fixed 50-unit name row leaves, so only the
            // image grows with the card.
            content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            content.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            var image = new CachedImage
            {
                DownsampleToViewSize = true,
                BitmapOptimizations = true,
                Aspect = Aspect.AspectFill,
                CacheType = CacheType.All,
                ErrorPlaceholder = Images.IcAboutLogo
            };
            // "Image" and "Name" resolve against each card's BindingContext.
            image.SetBinding(CachedImage.SourceProperty, "Image");
            Grid.SetRow(image, 0);
            content.Children.Add(image);

            var name = new Label
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 10, 10),
                FontSize = FontDimen.Small,
                TextColor = Color.Black,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            name.SetBinding(Label.TextProperty, "Name");
            Grid.SetRow(name, 1);
            content.Children.Add(name);

            border.Content = content;
            return border;
        }

        /// <summary>
        /// Not static, because the font lookup reads this view's Resources.
        /// </summary>
        private object LoadPlacePriorityHeaderTemplate()
        {
            var title = new Label
            {
                Text = Strings.PlacePriorityTitle,
                FontAttributes = FontAttributes.Bold,
                FontSize = FontDimen.Medium,
                MaxLines = 1,
                FontFamily = (string)FindTemplateResource("BoldFont"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            return title;
        }

        private object FindTemplateResource(string key)
        {
            // A local entry overrides an application entry with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
