
/*
 * Builds, in code, the two row templates of the saved-address list on SearchAddressPageG7. The
 * first is an address row with a pin glyph beside the bound name and formatted address. The second
 * is a red remove action that sends the tapped row's item to the page's remove command. Each
 * factory returns a DataTemplate whose lambda runs once for each row the list creates, so every
 * row gets its own view tree.
 */
using Shared.Business.Components.Search;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dependencies = Syncfusion.ListView.XForms.Utility.Dependencies;
using Xamarin.CommunityToolkit.Helpers;
using Constants = Shared.Business.Resources.Constants;
using Xamarin.Essentials;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.RalreRio.SearchAddressPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressPageG7 : LfContentPage
    {
        public SearchAddressPageG7()
        {
            InitializeComponent();
        }

        private DataTemplate CreateAddressItemTemplate()
        {
            // The lambda runs each time the list needs a new row, so no view is shared between
            // rows.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    RowSpacing = 0,
                    BackgroundColor = Color.White
                };
                // Column 0 is Auto and shrinks to the 24-unit icon plus its 10-unit left margin.
                // Column 1 is Star and takes all the remaining width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var pinIcon = new JIcon
                {
                    Margin = new Thickness(10, 0, 0, 0),
                    FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight,
                    Size = 24,
                    TextIcon = "\uF3C5",
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                // With no Grid.SetColumn call, the icon stays in column 0, row 0.
                grid.Children.Add(pinIcon);

                var content = new StackLayout
                {
                    Margin = new Thickness(16, 0, 0, 0),
                    Spacing = 0
                };
                // The texts and the divider share column 1, so the divider starts at the text and
                // does not run under the icon.
                Grid.SetColumn(content, 1);

                var texts = new StackLayout
                {
                    Padding = new Thickness(0, 10),
                    Spacing = 0
                };

                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Shared.Core.Resources.FontDimen.Medium,
                    TextColor = Shared.Business.Resources.Colors.TextColorDark
                };
                // "Name" and "FormattedAddress" resolve against the row's item, which is the
                // binding context the list gives each templated row.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                texts.Children.Add(nameLabel);

                var addressLabel = new Label
                {
                    FontSize = Shared.Core.Resources.FontDimen.Small,
                    TextColor = Shared.Business.Resources.Colors.TextColorGray
                };
                addressLabel.SetBinding(Label.TextProperty, new Binding("FormattedAddress"));
                texts.Children.Add(addressLabel);

                content.Children.Add(texts);

                var divider = new HDivider
                {
                    BackgroundColor = Color.LightGray,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // It is added after the texts, so it sits directly beneath both labels.
                content.Children.Add(divider);

                grid.Children.Add(content);
                return grid;
            });
        }

        private DataTemplate CreateRemoveItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    BackgroundColor = Color.Red,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };
                // Column 1 takes effect only when the view that hosts this template is a Grid.
                Grid.SetColumn(grid, 1);

                var tap = new TapGestureRecognizer();
                // The binding source is the element MyPageName, so the path reads TapRemoveCommand
                // from that element's BindingContext instead of from the row item.
                tap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.TapRemoveCommand", source: MyPageName));
                // "." binds the parameter to the row item itself, so the command receives the
                // entry that was tapped.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tap);

                var removeIcon = new JIcon
                {
                    FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5ProLight,
                    Size = 24,
                    Color = Color.White,
                    TextIcon = "\uF2ED",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                grid.Children.Add(removeIcon);

                return grid;
            });
        }
    }
}
