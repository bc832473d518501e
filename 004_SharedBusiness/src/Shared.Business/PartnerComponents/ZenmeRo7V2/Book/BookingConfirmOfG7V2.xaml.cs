/*
 * Holds the parameterless constructor, which only builds the layout, and a static builder for the
 * card that shows one favourite address. The card is a white rounded border around a two-row grid.
 * The first row shows an icon glyph and the address type name, and the second row shows the
 * address text. Each label binds to the item it displays through Icon, AddressTypeName and Text,
 * so one builder serves every item of a list.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Essentials;
using Syncfusion.Data.Extensions;
using Syncfusion.XForms.Border;

namespace Shared.Business.PartnerComponents.ZenmeRo7V2.Book
{
    public partial class BookingConfirmOfG7V2 : MainGrid
    {
        public BookingConfirmOfG7V2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes a new card on each call, so every list item gets its own views. Its right margin
        /// of 8 spaces the cards apart in a horizontal row.
        /// </summary>
        private static View CreateAddressTemplateView()
        {
            var iconLabel = new Label
            {
                FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid,
                TextColor = Shared.Core.Resources.Colors.Primary,
                FontSize = 13,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // The Icon text is drawn in the Font Awesome solid font, so it is expected to be a
            // glyph from that font.
            iconLabel.SetBinding(Label.TextProperty, "Icon");

            var addressTypeLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = Shared.Core.Resources.FontDimen.Small,
                TextColor = Color.Black
            };
            addressTypeLabel.SetBinding(Label.TextProperty, "AddressTypeName");

            var header = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Horizontal
            };
            header.Children.Add(iconLabel);
            header.Children.Add(addressTypeLabel);
            Grid.SetRow(header, 0);

            // A single line, cut at the tail, so long addresses never change the height of the
            // card.
            var textLabel = new Label
            {
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = Shared.Core.Resources.FontDimen.Caption,
                TextColor = Shared.Business.Resources.Colors.JalbeTorColorGray
            };
            textLabel.SetBinding(Label.TextProperty, "Text");
            Grid.SetRow(textLabel, 1);

            var grid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.Children.Add(header);
            grid.Children.Add(textLabel);

            return new SfBorder
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = new Thickness(12),
                Padding = new Thickness(6, 4, 4, 4),
                Margin = new Thickness(0, 0, 8, 0),
                BackgroundColor = Color.White,
                BorderWidth = 0.5,
                BorderColor = Color.LightGray,
                HasShadow = false,
                ShadowColor = Color.Gray,
                Content = grid
            };
        }
    }
}
