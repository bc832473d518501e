/*
 * Code-behind of the order list page, which builds each order's card template for the Syncfusion
 * list in code. The constructor runs InitializeComponent, installs the template, and then adds the
 * title and load-more bindings. Each card binds to one order item. It shows a header with check
 * icon, vehicle icon, service, price and status, then a divider and details with addresses, debt,
 * weight, plate, driver and a call button. Converters are looked up by key in the page resources,
 * then in the application resources. The select and call taps use commands on the list's
 * BindingContext rather than on the item.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Form;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Syncfusion.ListView.XForms.Control;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BusinessColors = Shared.Business.Resources.Colors;
using CoreColors = Shared.Core.Resources.Colors;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListPage : LfContentPage
    {
        public OrderListPage()
        {
            InitializeComponent();
            // The template is set after InitializeComponent because its taps use SfListViewName as
            // a binding source. The field is read each time a card is built.
            SfListViewName.ItemTemplate = CreateOrderItemTemplate();

            // The title binding and the load-more setup come last, once the list has its template.
            InitPage();
            InitSfListView();
        }

        /// <summary>
        /// Looks in the page's own resources first and falls back to the application's. A key
        /// missing from both makes the application lookup throw, and a value that is not a
        /// converter fails the cast.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (IValueConverter)value;
            return (IValueConverter)Application.Current.Resources[key];
        }

        private DataTemplate CreateOrderItemTemplate()
        {
            // The factory runs each time the list creates a cell, so every card gets its own
            // views, bindings and converter lookups.
            return new DataTemplate(() =>
            {
                // The outer padding of 5 keeps a gap between neighbouring cards.
                var root = new StackLayout
                {
                    Padding = new Thickness(5, 5, 5, 5)
                };

                // White rounded card. Only the border color is bound, so selection shows as a
                // change of outline.
                var cardBorder = new SfBorder
                {
                    BackgroundColor = Color.White,
                    BorderWidth = 1,
                    CornerRadius = new Thickness(10),
                    Padding = new Thickness(5)
                };
                // The border color follows the item's check state through
                // BorderActiveColorConverter.
                cardBorder.SetBinding(SfBorder.BorderColorProperty,
                    new Binding("CheckBox.IsChecked", converter: FindConverter("BorderActiveColorConverter")));

                // Three rows: a header 50 units high, a divider 1 unit high, and the details sized
                // to their content.
                var cardGrid = new Grid();
                cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
                cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
                cardGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // Header: check box, vehicle icon, service, price and status
                var headerGrid = new Grid
                {
                    ColumnSpacing = 0,
                    Padding = new Thickness(8, 0),
                    HeightRequest = 50
                };
                // The header goes in row 0. Its three columns hold the check icon, the vehicle
                // icon sized to content, and the info block taking the rest.
                Grid.SetRow(headerGrid, 0);
                var checkColumn = new ColumnDefinition();
                // The check column's width comes from VisibilityCellGridConverter with the
                // parameter "24", so it follows whether the check box is visible.
                checkColumn.SetBinding(ColumnDefinition.WidthProperty,
                    new Binding("CheckBox.IsVisible", converter: FindConverter("VisibilityCellGridConverter"), converterParameter: "24"));
                headerGrid.ColumnDefinitions.Add(checkColumn);
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                // Tapping anywhere on the header runs SelectedOneCommand. The source is the list,
                // because the card's own BindingContext is the order item and does not hold the
                // command.
                var selectTap = new TapGestureRecognizer();
                selectTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.SelectedOneCommand", source: SfListViewName));
                // The path "." passes the order item itself as the command parameter.
                selectTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                headerGrid.GestureRecognizers.Add(selectTap);

                var checkIcon = new JIcon
                {
                    FontSize = FontDimen.MediumPlus,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = BusinessColors.OrderSelectAll
                };
                Grid.SetColumn(checkIcon, 0);
                // Font family and glyph both follow IsChecked, so this single label switches
                // between the checked and unchecked icons. It is hidden with the check box.
                checkIcon.SetBinding(Label.FontFamilyProperty,
                    new Binding("CheckBox.IsChecked", converter: FindConverter("IconFontFamilyConverter")));
                checkIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("CheckBox.IsVisible"));
                checkIcon.SetBinding(Label.TextProperty,
                    new Binding("CheckBox.IsChecked", converter: FindConverter("IconCheckSquareConverter")));
                headerGrid.Children.Add(checkIcon);

                var vehicleBorder = new SfBorder
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BorderWidth = 1,
                    CornerRadius = new Thickness(24),
                    HeightRequest = 40,
                    WidthRequest = 40
                };
                // A 40-unit ring around the vehicle icon. Its border color is the icon color.
                Grid.SetColumn(vehicleBorder, 1);
                vehicleBorder.SetBinding(SfBorder.BorderColorProperty, new Binding("IconVehicle.IconColor"));

                var vehicleImage = new JImage
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 32,
                    WidthRequest = 32
                };
                // The image source and tint come from IconVehicle, the same as the ring's border,
                // so the icon and its ring share one color.
                vehicleImage.SetBinding(Image.SourceProperty, new Binding("IconVehicle.Source"));
                vehicleImage.SetBinding(JImage.TintColorProperty, new Binding("IconVehicle.IconColor"));
                vehicleBorder.Content = vehicleImage;
                headerGrid.Children.Add(vehicleBorder);

                // Two rows by two columns: service and price share the first row, and the status
                // spans both columns of the second.
                var infoGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    RowSpacing = 0,
                    Margin = new Thickness(8, 0)
                };
                Grid.SetColumn(infoGrid, 2);
                infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var serviceLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = FontDimen.Medium,
                    TextColor = Color.Black,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center
                };
                // The service name is cut to one line with a trailing ellipsis, so a long name
                // cannot push the price off the card.
                Grid.SetRow(serviceLabel, 0);
                serviceLabel.SetBinding(Label.TextProperty, new Binding("ServiceName"));
                infoGrid.Children.Add(serviceLabel);

                var priceLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = FontDimen.Medium,
                    TextColor = BusinessColors.OrderSelectAll,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(priceLabel, 0);
                Grid.SetColumn(priceLabel, 1);
                // The price shows only while Price.IsVisible is true, and its text goes through
                // MoneyConverter before display.
                priceLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Price.IsVisible"));
                priceLabel.SetBinding(Label.TextProperty,
                    new Binding("Price.Text", converter: FindConverter("MoneyConverter")));
                infoGrid.Children.Add(priceLabel);

                var statusLabel = new Label
                {
                    FontSize = FontDimen.Medium,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.Center
                };
                // The status spans both columns, so it may use the width under the price. Its
                // color and text both come from the item's Status.
                Grid.SetRow(statusLabel, 1);
                Grid.SetColumn(statusLabel, 0);
                Grid.SetColumnSpan(statusLabel, 2);
                statusLabel.SetBinding(Label.TextColorProperty, new Binding("Status.TextColor"));
                statusLabel.SetBinding(Label.TextProperty, new Binding("Status.Text"));
                infoGrid.Children.Add(statusLabel);

                headerGrid.Children.Add(infoGrid);
                cardGrid.Children.Add(headerGrid);

                var divider = new HDivider
                {
                    Margin = new Thickness(15, 0)
                };
                // The divider fills the 1-unit middle row, inset 15 units on each side.
                Grid.SetRow(divider, 1);
                cardGrid.Children.Add(divider);

                // Details: addresses, debt, weight, vehicle and driver
                var detailStack = new StackLayout
                {
                    Padding = new Thickness(0),
                    Spacing = 6,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(8, 0)
                };
                // The details stack fills row 2 and lists its rows with a spacing of 6.
                Grid.SetRow(detailStack, 2);

                // Source address row. Its fixed 24-unit icon column matches the other detail rows,
                // so the icons line up in one column.
                var sourceGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ColumnSpacing = 0
                };
                sourceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });
                sourceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var sourceIcon = new JIcon
                {
                    FontSize = 19,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    Text = "\uF3C5",
                    TextColor = CoreColors.Primary,
                    HorizontalOptions = LayoutOptions.Center,
                    FontFamily = FontFamilyCore.FontAwesome5Solid
                };
                sourceGrid.Children.Add(sourceIcon);

                var sourceLabel = new Label
                {
                    FontSize = FontDimen.SmallPlus,
                    TextColor = BusinessColors.Address,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                // Source address text, up to two lines and then cut with an ellipsis. The source
                // row has no visibility binding, so it always shows.
                Grid.SetColumn(sourceLabel, 1);
                sourceLabel.SetBinding(Label.TextProperty, new Binding("SrcAddress.Text"));
                sourceGrid.Children.Add(sourceLabel);
                detailStack.Children.Add(sourceGrid);

                var destinationGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ColumnSpacing = 0
                };
                // Unlike the source row, the destination row hides when DstAddress.IsVisible is
                // false.
                destinationGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("DstAddress.IsVisible"));
                destinationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });
                destinationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var destinationIcon = new JIcon
                {
                    FontSize = 19,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "\uF3C5",
                    TextColor = CoreColors.Second,
                    FontFamily = FontFamilyCore.FontAwesome5Solid
                };
                destinationGrid.Children.Add(destinationIcon);

                var destinationLabel = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = FontDimen.SmallPlus,
                    TextColor = BusinessColors.Address,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetColumn(destinationLabel, 1);
                destinationLabel.SetBinding(Label.TextProperty, new Binding("DstAddress.Text"));
                destinationGrid.Children.Add(destinationLabel);
                detailStack.Children.Add(destinationGrid);

                // Debt and weight share one line: the debt takes the remaining width and the
                // weight is sized to its content at the end.
                var moneyWeightGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ColumnSpacing = 0
                };
                moneyWeightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                moneyWeightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var debtGrid = new Grid
                {
                    ColumnSpacing = 0
                };
                Grid.SetColumn(debtGrid, 0);
                debtGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });
                debtGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                // The debt icon sits in its own StackLayout within the 24-unit icon column.
                var debtIconStack = new StackLayout();
                var debtIcon = new JIcon
                {
                    FontSize = 15,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "\uF4C0",
                    TextColor = CoreColors.Second,
                    FontFamily = FontFamilyCore.FontAwesome5Solid
                };
                debtIconStack.Children.Add(debtIcon);
                debtGrid.Children.Add(debtIconStack);

                var debtLabel = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = FontDimen.SmallPlus,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetColumn(debtLabel, 1);
                // The label is built from spans: the fixed Strings.MyOrderCod text and ": " in the
                // address color, then the bound amount in bold with its own bound color.
                var debtText = new FormattedString();
                debtText.Spans.Add(new Span
                {
                    TextColor = BusinessColors.Address,
                    Text = Strings.MyOrderCod
                });
                debtText.Spans.Add(new Span
                {
                    TextColor = BusinessColors.Address,
                    Text = ": "
                });
                var debtValueSpan = new Span
                {
                    FontAttributes = FontAttributes.Bold
                };
                debtValueSpan.SetBinding(Span.TextColorProperty, new Binding("DebtMoney.TextColor"));
                debtValueSpan.SetBinding(Span.TextProperty, new Binding("DebtMoney.Text"));
                debtText.Spans.Add(debtValueSpan);
                debtLabel.FormattedText = debtText;
                debtGrid.Children.Add(debtLabel);
                moneyWeightGrid.Children.Add(debtGrid);

                // The weight block is pushed to the end of its line. Its text is the item's
                // WeightName.
                var weightGrid = new Grid
                {
                    ColumnSpacing = 0,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                Grid.SetColumn(weightGrid, 1);
                weightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });
                weightGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var weightIcon = new JIcon
                {
                    FontSize = 15,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontFamily = FontFamilyCore.FontAwesome5ProLight,
                    Text = "\uF5CD",
                    TextColor = CoreColors.Primary
                };
                weightGrid.Children.Add(weightIcon);

                var weightLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    MaxLines = 1,
                    TextColor = BusinessColors.Address,
                    FontSize = FontDimen.SmallPlus,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetColumn(weightLabel, 1);
                weightLabel.SetBinding(Label.TextProperty, new Binding("WeightName"));
                weightGrid.Children.Add(weightLabel);
                moneyWeightGrid.Children.Add(weightGrid);
                detailStack.Children.Add(moneyWeightGrid);

                // Driver section: plate and driver name stacked on the left, with the call button
                // spanning both rows on the right.
                var driverSectionGrid = new Grid
                {
                    RowSpacing = 0
                };
                driverSectionGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                driverSectionGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                driverSectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                driverSectionGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var plateGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ColumnSpacing = 0
                };
                Grid.SetRow(plateGrid, 0);
                Grid.SetColumn(plateGrid, 0);
                // The plate row shows only when VehiclePlateDisplayStr passes
                // StringNotEmptyConverter.
                plateGrid.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("VehiclePlateDisplayStr", converter: FindConverter("StringNotEmptyConverter")));
                plateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });
                plateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var plateImage = new JImage
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 15,
                    WidthRequest = 15
                };
                // The plate row reuses the vehicle icon and its color at 15 units, in place of a
                // glyph.
                plateImage.SetBinding(Image.SourceProperty, new Binding("IconVehicle.Source"));
                plateImage.SetBinding(JImage.TintColorProperty, new Binding("IconVehicle.IconColor"));
                plateGrid.Children.Add(plateImage);

                var plateLabel = new Label
                {
                    FontSize = FontDimen.SmallPlus,
                    TextColor = BusinessColors.Address,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetColumn(plateLabel, 1);
                plateLabel.SetBinding(Label.TextProperty, new Binding("VehiclePlateDisplayStr"));
                plateGrid.Children.Add(plateLabel);
                driverSectionGrid.Children.Add(plateGrid);

                var driverGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    ColumnSpacing = 0
                };
                Grid.SetRow(driverGrid, 1);
                Grid.SetColumn(driverGrid, 0);
                // The driver row and the call button use the same DriverName rule, so the call
                // button only appears together with a driver name.
                driverGrid.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("DriverName", converter: FindConverter("StringNotEmptyConverter")));
                driverGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24) });
                driverGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var driverIcon = new JIcon
                {
                    FontSize = 15,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "\uF007",
                    TextColor = CoreColors.Primary,
                    FontFamily = FontFamilyCore.FontAwesome5Solid
                };
                driverGrid.Children.Add(driverIcon);

                var driverLabel = new Label
                {
                    FontSize = FontDimen.SmallPlus,
                    TextColor = BusinessColors.Address,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetColumn(driverLabel, 1);
                driverLabel.SetBinding(Label.TextProperty, new Binding("DriverName"));
                driverGrid.Children.Add(driverLabel);
                driverSectionGrid.Children.Add(driverGrid);

                var callDriverGrid = new Grid
                {
                    RowSpacing = 0,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                // The call button spans both rows of the driver section, so it sits beside both
                // the plate and the driver lines.
                Grid.SetRow(callDriverGrid, 0);
                Grid.SetRowSpan(callDriverGrid, 2);
                Grid.SetColumn(callDriverGrid, 1);
                callDriverGrid.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("DriverName", converter: FindConverter("StringNotEmptyConverter")));
                callDriverGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                callDriverGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var callButtonGrid = new Grid
                {
                    RowSpacing = 0
                };
                callButtonGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                callButtonGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                // The tap covers the whole button grid, so both the round phone icon and the label
                // trigger it. The command comes from the list's BindingContext and receives the
                // phone number in ScheduleOrder.DriverInfo.Phone.
                var callTap = new TapGestureRecognizer();
                callTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.CallDriverCommand", source: SfListViewName));
                callTap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                    new Binding("ScheduleOrder.DriverInfo.Phone"));
                callButtonGrid.GestureRecognizers.Add(callTap);

                var phoneFrame = new JFrame
                {
                    HeightRequest = 20,
                    WidthRequest = 20,
                    CornerRadius = 10f,
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(phoneFrame, 0);
                // The border color and width are set directly through JFrame's bindable
                // properties.
                phoneFrame.SetValue(JFrame.BorderColorProperty, CoreColors.Primary);
                phoneFrame.SetValue(JFrame.BorderWidthProperty, 1f);

                var phoneIcon = new JIcon
                {
                    FontFamily = FontFamilyCore.FontAwesome5ProLight,
                    TextIcon = "\uF10B",
                    Color = CoreColors.Primary,
                    FontSize = FontDimen.SmallPlus,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                phoneFrame.Content = phoneIcon;
                callButtonGrid.Children.Add(phoneFrame);

                // A fixed caption under the phone icon, taken from Strings.BtnCallDriver.
                var callLabel = new Label
                {
                    Text = Strings.BtnCallDriver,
                    TextColor = CoreColors.Primary,
                    FontSize = FontDimen.Small,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.CenterAndExpand
                };
                Grid.SetRow(callLabel, 1);
                callButtonGrid.Children.Add(callLabel);

                callDriverGrid.Children.Add(callButtonGrid);
                driverSectionGrid.Children.Add(callDriverGrid);
                detailStack.Children.Add(driverSectionGrid);

                // Assembly: the details fill row 2 of the card grid, the grid goes inside the
                // bordered card, and the card goes in the padded root that the template returns
                // for each cell.
                cardGrid.Children.Add(detailStack);
                cardBorder.Content = cardGrid;
                root.Children.Add(cardBorder);
                return root;
            });
        }
    }
}
