/*
 * Defines a booking fragment whose constructor loads its XAML and then refreshes its localized
 * text, and a static factory for a card template that shows an address type. The template binds to
 * the properties "Icon", "AddressTypeName" and "Text" of each item's BindingContext. Each card
 * shows a header row with an icon and a bold name, and a gray caption row below it.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Resources;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingFragmentG7V3 : MainGrid
    {
        public BookingFragmentG7V3() : base()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so the children built from XAML already exist when
            // the text is refreshed.
            this.I18nLanguageResourcesRefresh();
        }

        private static DataTemplate CreateAddressTypeItemTemplate()
        {
            // The factory lambda runs for every item the template creates, so each item gets its
            // own labels, grid and border, and no views are shared between items.
            return new DataTemplate(() =>
            {
                var iconLabel = new Label
                {
                    FontFamily = FontFamilyCore.FontAwesome5Solid,
                    TextColor = Shared.Core.Resources.Colors.Primary,
                    FontSize = 13d,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // The bound value is drawn with the FontAwesome solid font, so "Icon" is expected
                // to hold a glyph rather than plain words.
                iconLabel.SetBinding(Label.TextProperty, "Icon");

                var addressTypeLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = FontDimen.Small,
                    TextColor = Color.Black
                };
                addressTypeLabel.SetBinding(Label.TextProperty, "AddressTypeName");

                var headerLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill,
                    Orientation = StackOrientation.Horizontal
                };
                // The row is set as an attached property on the child, so this row and row 1 of
                // the caption decide the order, not the order of Children.Add.
                Grid.SetRow(headerLayout, 0);
                headerLayout.Children.Add(iconLabel);
                headerLayout.Children.Add(addressTypeLabel);

                var textLabel = new Label
                {
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = FontDimen.Caption,
                    TextColor = Shared.Business.Resources.Colors.JalbeTorColorGray
                };
                Grid.SetRow(textLabel, 1);
                textLabel.SetBinding(Label.TextProperty, "Text");

                var grid = new Grid
                {
                    RowSpacing = 0d,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Two Auto rows with zero RowSpacing size to their content and stack the caption
                // directly under the header.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.Children.Add(headerLayout);
                grid.Children.Add(textLabel);

                var border = new SfBorder
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    CornerRadius = new Thickness(12d),
                    Padding = new Thickness(6d, 4d, 4d, 4d),
                    Margin = new Thickness(0d, 0d, 8d, 0d),
                    BackgroundColor = Color.White,
                    BorderWidth = 0.5,
                    BorderColor = Color.LightGray,
                    HasShadow = false,
                    ShadowColor = Color.Gray
                };
                border.Content = grid;

                return border;
            });
        }
    }
}
