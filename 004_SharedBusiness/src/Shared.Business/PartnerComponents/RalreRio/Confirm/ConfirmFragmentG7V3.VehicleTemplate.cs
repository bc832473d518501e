/*
 * Builds, in code, the visual tree for one vehicle-type item: a rounded bordered card with the
 * vehicle name, a tap icon and prices, and a vehicle image placed in the same root grid cell. The
 * card background and name colour come from multi-bindings that pair the item with the active
 * vehicle type read through the element named "MainGrid", so they update when either value
 * changes. FindByName and FindResource search parentValues in order and return the first match. A
 * resource key found nowhere throws KeyNotFoundException, so a missing converter key makes
 * LoadDataTemplate fail.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using Shared.Business.Components.Home.Main;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Shared.Business.PartnerComponents.RalreRio.Confirm
{
    public partial class ConfirmFragmentG7V3 : MainGrid
    {
        private sealed partial class ty
        {
            internal object LoadDataTemplate()
            {
                // Looked up once and reused as the source of both multi-bindings below, so both
                // read the same ActiveVehicleTypeModel path.
                var mainGridReference = FindByName("MainGrid");

                var rootGrid = new Grid
                {
                    Padding = new Thickness(0),
                };

                // The right margin of 8 matches imageStack's right margin, which keeps the image
                // aligned with the card's right edge. The shadow is only turned on when running on
                // Android.
                var border = new SfBorder
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    CornerRadius = new Thickness(12),
                    Padding = new Thickness(4),
                    Margin = new Thickness(0, 0, 8, 0),
                    HasShadow = Device.RuntimePlatform == Device.Android,
                    ShadowColor = Color.LightGray,
                    BorderColor = Color.LightGray,
                    BorderWidth = 0.5,
                };
                // Binding "." passes the item itself as the first value and the active vehicle
                // type as the second. The converter runs again when either value changes, so each
                // card can restyle itself when the selection moves.
                border.SetBinding(SfBorder.BackgroundColorProperty,
                    new MultiBinding
                    {
                        Converter = (IMultiValueConverter)FindResource("VehicleTypeBgColorConverter"),
                        Bindings =
                        {
                            new Binding("."),
                            new Binding("BindingContext.ConfirmBookingProperty.ActiveVehicleTypeModel", source: mainGridReference),
                        },
                    });

                var contentStack = new StackLayout();

                // The star column gives the name all the width the auto-sized icon column leaves.
                var headerGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                    },
                };

                // With MaxLines 2 and TailTruncation, a long name wraps to at most two lines, and
                // the end of the text is cut off after that.
                var vehicleNameLabel = new Label
                {
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                };
                Grid.SetRow(vehicleNameLabel, 0);
                Grid.SetColumn(vehicleNameLabel, 0);
                vehicleNameLabel.SetBinding(Label.TextProperty, new Binding("VehicleName"));
                vehicleNameLabel.SetBinding(Label.TextColorProperty,
                    new MultiBinding
                    {
                        Converter = (IMultiValueConverter)FindResource("VehicleTypeTextColorConverter"),
                        Bindings =
                        {
                            new Binding("."),
                            new Binding("BindingContext.ConfirmBookingProperty.ActiveVehicleTypeModel", source: mainGridReference),
                        },
                    });
                // The name label and the icon stack each get their own recognizer bound to the
                // same IconViewModel.Command. A tap on either one runs that command.
                var vehicleNameTap = new TapGestureRecognizer();
                vehicleNameTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("IconViewModel.Command"));
                vehicleNameLabel.GestureRecognizers.Add(vehicleNameTap);
                headerGrid.Children.Add(vehicleNameLabel);

                var iconStack = new StackLayout();
                Grid.SetRow(iconStack, 0);
                Grid.SetColumn(iconStack, 1);
                var iconTap = new TapGestureRecognizer();
                iconTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("IconViewModel.Command"));
                iconStack.GestureRecognizers.Add(iconTap);
                iconStack.Children.Add(new JIcon
                {
                    FontFamily = Shared.Core.Resources.FontFamilyCore.FontAwesome5Solid,
                    TextIcon = "\uf05a",
                    TextColor = Shared.Core.Resources.Colors.Primary,
                    FontSize = 16,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                });
                headerGrid.Children.Add(iconStack);

                contentStack.Children.Add(headerGrid);

                // EndAndExpand moves the price block toward the bottom of the card's stack, below
                // the header.
                var priceGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                    },
                };

                var originPriceLabel = new Label
                {
                    TextDecorations = TextDecorations.Strikethrough,
                    FontSize = Shared.Core.Resources.FontDimen.Small,
                    FontAttributes = FontAttributes.Italic,
                    TextColor = Shared.Business.Resources.Colors.TextColorGray,
                };
                Grid.SetRow(originPriceLabel, 0);
                Grid.SetColumn(originPriceLabel, 0);
                // The struck-through original price only shows when StringNotEmptyConverter
                // accepts OriginPrice. The discounted price below is always bound.
                originPriceLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("OriginPrice", converter: (IValueConverter)FindResource("StringNotEmptyConverter")));
                originPriceLabel.SetBinding(Label.TextProperty, new Binding("OriginPrice"));
                priceGrid.Children.Add(originPriceLabel);

                var estimatePriceLabel = new Label
                {
                    FontSize = Shared.Core.Resources.FontDimen.Medium,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Shared.Core.Resources.Colors.Primary,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                };
                Grid.SetRow(estimatePriceLabel, 1);
                Grid.SetColumn(estimatePriceLabel, 0);
                // Binds a nested path, so it reads the Text of the item's PriceEstimate object.
                estimatePriceLabel.SetBinding(Label.TextProperty, new Binding("PriceEstimate.Text"));
                priceGrid.Children.Add(estimatePriceLabel);

                contentStack.Children.Add(priceGrid);

                border.Content = contentStack;
                rootGrid.Children.Add(border);

                // Added to rootGrid after the border, so it sits in the same cell and is drawn
                // above the card. The -10 bottom margin lets the image reach 10 units past the
                // cell's lower edge.
                var imageStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    Margin = new Thickness(0, 0, 8, -10),
                    Padding = new Thickness(0),
                };
                // Only the row is set. The column stays at its default of 0, the same cell as the
                // border.
                Grid.SetRow(imageStack, 0);

                // With a 56 by 56 request and DownsampleToViewSize, the image is decoded at the
                // view's size and not at full resolution.
                var vehicleImage = new CachedImageExtend
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    DownsampleToViewSize = true,
                    WidthRequest = 56,
                    HeightRequest = 56,
                };
                vehicleImage.SetBinding(CachedImage.SourceProperty, new Binding("VehicleImage"));
                vehicleImage.SetBinding(CachedImageExtend.TintColorProperty, new Binding("TintColor"));
                // Each item binds its own ErrorCommand, so the item decides what happens when an
                // image fails to load.
                vehicleImage.SetBinding(CachedImage.ErrorCommandProperty, new Binding("ErrorCommand"));
                imageStack.Children.Add(vehicleImage);

                rootGrid.Children.Add(imageStack);

                return rootGrid;
            }

            /// <summary>
            /// Each parent that is a BindableObject is checked through its own name scope. The
            /// first non-null match wins, and null is returned if no scope holds the name.
            /// </summary>
            private object FindByName(string name)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is BindableObject bindable)
                    {
                        var found = NameScope.GetNameScope(bindable)?.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
                return null;
            }

            /// <summary>
            /// Only each VisualElement's own Resources dictionary is checked, in parentValues
            /// order. Application.Current.Resources is the fallback.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;
                // A key that is found nowhere fails loudly here instead of returning null. This
                // stops a null converter from being cast and used.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
