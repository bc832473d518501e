/*
 * Builds the item template for an add-address card: a rounded, shadowed border holding a grid with
 * an icon and a bold localized title. The card's tap command and width come through bindings on
 * the item's binding context, so the template holds no data of its own.
 */
using Shared.Core.Widget;
using Xamarin.Forms;
using Shared.Core.Resources;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public partial class BookingConfirmOfG7V2
    {
        private DataTemplate LoadDataTemplate()
        {
            // The factory runs once for each view created, so every item gets its own gesture
            // recognizer, border and grid instead of sharing instances.
            return new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                // The path resolves against the item's binding context; if it does not resolve,
                // the command stays unset and tapping does nothing.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "SelfProperty.FavoriteLocationCommand");

                var layout = new Syncfusion.XForms.Border.SfBorder
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    CornerRadius = 12,
                    Padding = new Thickness(6, 4, 4, 4),
                    Margin = new Thickness(0, 0, 8, 0),
                    HasShadow = true,
                    BackgroundColor = Color.White,
                    ShadowColor = Color.LightGray,
                    BorderWidth = 0.5,
                    BorderColor = Color.LightGray,
                    GestureRecognizers =
                    {
                        tapGesture
                    }
                };
                // The width request follows the bound ItemSize, so card width is set by the
                // binding context rather than by the content.
                layout.SetBinding(VisualElement.WidthRequestProperty, "FavouriteAddressVm.ItemSize");

                // Both columns are Auto, so each column sizes to its own child: the icon first,
                // then the title.
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                    },
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    RowSpacing = 0
                };
                
                var lblHeartIc = new JIcon
                {
                    FontFamily = FontFamilyCore.FontAwesome5Solid,
                    TextIcon = "\uf055",
                    Color = Colors.Primary,
                    FontSize = 16,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetColumn(lblHeartIc, 0);

                grid.Children.Add(lblHeartIc);

                var lblTitle = new Label
                {
                    Text = Strings.SearchAddAddress,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = FontDimen.Medium,
                    TextColor = Colors.Primary
                };
                Grid.SetColumn(lblTitle, 1);

                grid.Children.Add(lblTitle);
                layout.Content = grid;

                return layout;
        });
        }
    }
}
