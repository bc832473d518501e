/*
 * Builds the cell template for a list of routes, stacking a round tinted icon badge above a
 * single-line route name, with both values bound from each item.
 */
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public partial class DashboardTabViewJalbeTor : Grid
    {
        /// <summary>
        /// Each time the template is used, the factory lambda builds a new set of views, so
        /// bindings resolve against that item's binding context.
        /// </summary>
        private static DataTemplate CreateRouteItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var itemGrid = new Grid
                {
                    RowSpacing = 4d
                };
                // Two auto-sized rows, one for the icon badge and one for the name, each sized to
                // its content.
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var iconGrid = new Grid
                {
                    HeightRequest = 60d,
                    WidthRequest = 60d
                };

                // Radius 30 on a 60 by 60 border draws a full circle, and opacity 0.15 turns the
                // primary color into a faint backdrop.
                var iconBackground = new SfBorder
                {
                    BackgroundColor = global::Shared.Core.Resources.Colors.Primary,
                    HeightRequest = 60d,
                    WidthRequest = 60d,
                    VerticalOptions = LayoutOptions.Center,
                    Opacity = 0.15,
                    HorizontalOptions = LayoutOptions.Center,
                    HasShadow = false,
                    ShadowColor = Color.DarkGray,
                    CornerRadius = new Thickness(30d),
                    BorderWidth = 0d,
                    BorderColor = Color.Transparent
                };
                // Added before the icon, so the icon draws on top of the circle.
                iconGrid.Children.Add(iconBackground);

                // A 40-unit icon centred in the 60-unit circle leaves 10 units of ring on each
                // side.
                var icon = new Image
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 40d,
                    HeightRequest = 40d
                };
                icon.SetBinding(Image.SourceProperty, new Binding("Source"));
                iconGrid.Children.Add(icon);

                // Not given a row, so it stays in row 0.
                itemGrid.Children.Add(iconGrid);

                // One line, cut off at the end if the name is too long.
                var routeName = new Label
                {
                    TextColor = global::Shared.Business.Resources.Colors.TextColorDarkLight,
                    FontSize = global::Shared.Core.Resources.FontDimen.Small,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetRow(routeName, 1);
                routeName.SetBinding(Label.TextProperty, new Binding("RouteName"));
                itemGrid.Children.Add(routeName);

                return itemGrid;
            });
        }
    }
}
