/*
 * Builds, in code, the visual tree for one card in the promotion list. The card has a colored name
 * header and a detail panel with the discount amount, an optional cap, the code, the expiry date,
 * the applicable brands, and a remaining-uses badge beside an apply button. Nearly every value,
 * color and visibility is bound by property name to the item's binding context, so each built tree
 * follows the item it is given and refreshes when those properties change. Converters are looked
 * up by key, first in root's resources and then in the application resources. The brand sub-list
 * uses a nested BrandTemplate that is handed the same root, so both templates resolve converters
 * from the same dictionaries.
 */
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm
{
    public partial class PromotionPage : LfContentPage
    {
        private sealed partial class PromotionTemplate
        {
            /// <summary>
            /// Returns the card's root view as object so the method can act as a DataTemplate
            /// factory, in the same way BrandTemplate.LoadDataTemplate is passed to a DataTemplate
            /// below. Each call builds a completely new tree, so no views are shared between cards.
            /// The bindings name no source, so they resolve against the BindingContext the card
            /// receives, which flows down to every child.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Resolves a converter by key. It prefers root's own resources when root and its
                // dictionary both exist, and otherwise falls back to the application dictionary. A
                // key found in neither place makes the indexer throw KeyNotFoundException, and a
                // resource of another type makes the cast throw InvalidCastException. Every key
                // used below must therefore be registered in one of the two dictionaries.
                IValueConverter Converter(string key)
                {
                    if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out var value))
                        return (IValueConverter)value;
                    return (IValueConverter)Application.Current.Resources[key];
                }

                // Outer card. Its margin puts 10 units horizontally and 5 vertically between
                // neighbouring cards, and zero padding lets the header fill reach the rounded
                // edge.
                var border = new SfBorder
                {
                    Margin = new Thickness(10, 5),
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    CornerRadius = new Thickness(10),
                    Padding = new Thickness(0),
                    BorderWidth = 1
                };
                // The outline color follows IsApplicable through ActivePrimaryColorConverter, the
                // same converter that fills the name header, so the outline and the header change
                // together.
                border.SetBinding(SfBorder.BorderColorProperty, "IsApplicable", converter: Converter("ActivePrimaryColorConverter"));

                // Two auto-sized rows: the name header goes in row 0 and the detail frame in row
                // 1. The card's height is both contents plus 5 units of row spacing.
                var cardGrid = new Grid
                {
                    RowSpacing = 5,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };

                // The promotion name is drawn in white on the colored header. Long names stop at
                // two lines and end with an ellipsis.
                var nameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.White,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = Shared.Core.Resources.FontDimen.Medium
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");

                var nameFrame = new JFrame
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10),
                    Content = nameLabel
                };
                // The header fill follows IsApplicable, and this fill is what gives the white name
                // text a contrasting background.
                nameFrame.SetBinding(VisualElement.BackgroundColorProperty, "IsApplicable", converter: Converter("ActivePrimaryColorConverter"));
                Grid.SetRow(nameFrame, 0);
                cardGrid.Children.Add(nameFrame);

                // Inner panel that holds all the details. Its row is set here, but it is only
                // added to cardGrid after detailGrid has been filled and assigned as its content
                // at the end.
                var detailFrame = new JFrame
                {
                    BorderWidth = 2,
                    CornerRadius = 10,
                    Padding = new Thickness(0),
                    Margin = new Thickness(2)
                };
                Grid.SetRow(detailFrame, 1);

                // Row 1 of detailGrid holds the promotion code. Its height is bound to IsDisplay
                // through VisibilityGridStarConverter, and codeGrid has its own IsVisible binding
                // on the same flag, so the row's space and its content both follow that flag.
                var displayRow = new RowDefinition();
                displayRow.SetBinding(RowDefinition.HeightProperty, "IsDisplay", converter: Converter("VisibilityGridStarConverter"));

                // Five rows in a fixed order: 0 discount amount, 1 code, 2 expiry date, 3 brands,
                // 4 footer. The Grid.SetRow calls below must match these indexes.
                var detailGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        displayRow,
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };

                // Discount amount
                var moneyGrid = new Grid
                {
                    Padding = new Thickness(10, 0, 0, 0),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                // Three auto columns keep the caption, amount and optional cap next to each other
                // on one line. The 10-unit left padding matches the code, expiry and brand
                // sections, so their text lines up.
                Grid.SetRow(moneyGrid, 0);

                var moneyCaption = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    Text = Shared.Core.Resources.Strings.PromotionCodeSaleItemMoney
                };
                Grid.SetColumn(moneyCaption, 0);
                moneyGrid.Children.Add(moneyCaption);

                var moneyLabel = new Label
                {
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // The amount's color is driven by IsApplicable through ActiveRedColorConverter.
                // This is separate from the primary-color converter used for the cap and the code.
                moneyLabel.SetBinding(Label.TextColorProperty, "IsApplicable", converter: Converter("ActiveRedColorConverter"));
                moneyLabel.SetBinding(Label.TextProperty, "MoneyStr");
                Grid.SetColumn(moneyLabel, 1);
                moneyGrid.Children.Add(moneyLabel);

                var maxMoneyLabel = new Label
                {
                    FontSize = Shared.Core.Resources.FontDimen.Small,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                maxMoneyLabel.SetBinding(Label.TextColorProperty, "IsApplicable", converter: Converter("ActivePrimaryColorConverter"));
                // The cap appears only when HasMaxMoney is true, so items without a limit show
                // just the caption and the amount.
                maxMoneyLabel.SetBinding(VisualElement.IsVisibleProperty, "HasMaxMoney");
                maxMoneyLabel.SetBinding(Label.TextProperty, "MaxMoneyStr");
                Grid.SetColumn(maxMoneyLabel, 2);
                moneyGrid.Children.Add(maxMoneyLabel);

                detailGrid.Children.Add(moneyGrid);

                // Promotion code
                var codeGrid = new Grid
                {
                    Padding = new Thickness(10, 0, 0, 0),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                // Visibility follows IsDisplay, the same flag that sizes row 1 through displayRow.
                codeGrid.SetBinding(VisualElement.IsVisibleProperty, "IsDisplay");
                Grid.SetRow(codeGrid, 1);

                var codeCaption = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    Text = Shared.Core.Resources.Strings.PromotionCode
                };
                Grid.SetColumn(codeCaption, 0);
                codeGrid.Children.Add(codeCaption);

                var codeLabel = new Label
                {
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    FontAttributes = FontAttributes.Bold,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                codeLabel.SetBinding(Label.TextColorProperty, "IsApplicable", converter: Converter("ActivePrimaryColorConverter"));
                codeLabel.SetBinding(Label.TextProperty, "Code");
                Grid.SetColumn(codeLabel, 1);
                codeGrid.Children.Add(codeLabel);

                detailGrid.Children.Add(codeGrid);

                // Expiry date
                var expireLabel = new Label
                {
                    Padding = new Thickness(10, 0, 0, 0),
                    TextColor = Color.Black,
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    FontAttributes = FontAttributes.None,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // The expiry line is hidden when HaveExpireDate is false. ExpDate is bound as text
                // with no converter, so any formatting must already be present in that property.
                expireLabel.SetBinding(VisualElement.IsVisibleProperty, "HaveExpireDate");
                expireLabel.SetBinding(Label.TextProperty, "ExpDate");
                Grid.SetRow(expireLabel, 2);
                detailGrid.Children.Add(expireLabel);

                // Applicable brands
                var brandGrid = new Grid
                {
                    Padding = new Thickness(10, 0, 0, 0),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };
                // Brand section. Row 0 pairs the caption with a single brand badge in the star
                // column, and row 1 holds the brand list spanning both columns.
                Grid.SetRow(brandGrid, 3);

                var brandCaption = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                    FontSize = Shared.Core.Resources.FontDimen.SmallPlus,
                    Text = Shared.Core.Resources.Strings.ApplicableBrand
                };
                Grid.SetColumn(brandCaption, 0);
                brandGrid.Children.Add(brandCaption);

                // Single-line, bold white text that fits inside the 25-unit badge height. Overflow
                // ends in an ellipsis.
                var brandNameLabel = new Label
                {
                    HeightRequest = 25,
                    Padding = new Thickness(0),
                    MaxLines = 1,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    TextColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                };
                brandNameLabel.SetBinding(Label.TextProperty, "BrandName");

                var brandNameFrame = new JFrame
                {
                    Opacity = 0.8,
                    BorderWidth = 0,
                    BackgroundColor = Shared.Core.Resources.Colors.Primary,
                    CornerRadius = 8,
                    WidthRequest = 120,
                    HorizontalOptions = LayoutOptions.Start,
                    HeightRequest = 25,
                    Padding = new Thickness(0),
                    Content = brandNameLabel
                };
                // The badge is shown only when StringNotEmptyConverter accepts BrandName.
                brandNameFrame.SetBinding(VisualElement.IsVisibleProperty, "BrandName", converter: Converter("StringNotEmptyConverter"));
                Grid.SetRow(brandNameFrame, 0);
                Grid.SetColumn(brandNameFrame, 1);
                brandGrid.Children.Add(brandNameFrame);

                // Nested list of brands, laid out three per row by GridLayout, with each item 25
                // units high and 3 units of spacing. Scrolling is off, so the list cannot reveal
                // items beyond its own height; that is why its height is bound to the brand count
                // below. Each call creates its own BrandTemplate carrying the same root, so brand
                // items resolve converters the same way this card does.
                var brandList = new SfListView
                {
                    SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                    Padding = new Thickness(10, 0),
                    Orientation = Syncfusion.ListView.XForms.Orientation.Vertical,
                    ItemSize = 25,
                    IsScrollingEnabled = false,
                    ItemSpacing = new Thickness(3),
                    LayoutManager = new GridLayout { SpanCount = 3 },
                    ItemTemplate = new DataTemplate(new BrandTemplate { root = root }.LoadDataTemplate)
                };
                // HeightRequest is derived from BrandList.Count by ListHeightRequestConverter
                // rather than left to scrolling. A change in the number of brands therefore has to
                // reach this binding for every row to stay visible.
                brandList.SetBinding(VisualElement.HeightRequestProperty, "BrandList.Count", converter: Converter("ListHeightRequestConverter"));
                // The list is hidden whenever ListNotEmptyConverter rejects BrandList.
                brandList.SetBinding(VisualElement.IsVisibleProperty, "BrandList", converter: Converter("ListNotEmptyConverter"));
                brandList.SetBinding(SfListView.ItemsSourceProperty, "BrandList");
                Grid.SetColumn(brandList, 0);
                Grid.SetColumnSpan(brandList, 2);
                Grid.SetRow(brandList, 1);
                brandGrid.Children.Add(brandList);

                detailGrid.Children.Add(brandGrid);

                // Remaining uses and apply button
                var footerGrid = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };
                // Footer: the remaining-uses badge sits in an auto column on the left, and the
                // apply button sits in the star column, pushed to the right edge by EndAndExpand.
                Grid.SetRow(footerGrid, 4);

                var remainLabel = new Label
                {
                    FontSize = Shared.Core.Resources.FontDimen.Small,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.StartAndExpand
                };
                // The remaining-uses text color comes from ActiveRedWhiteColorConverter keyed on
                // IsApplicable. Its frame keeps a fixed light gray background.
                remainLabel.SetBinding(Label.TextColorProperty, "IsApplicable", converter: Converter("ActiveRedWhiteColorConverter"));
                remainLabel.SetBinding(Label.TextProperty, "RemainUser");

                var remainFrame = new JFrame
                {
                    Margin = new Thickness(10, 5, 0, 8),
                    BackgroundColor = Shared.Business.Resources.Colors.ColorGrayLight,
                    CornerRadius = 2,
                    Padding = new Thickness(5, 2),
                    Content = remainLabel
                };
                Grid.SetColumn(remainFrame, 0);
                footerGrid.Children.Add(remainFrame);

                var promotionLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = Shared.Core.Resources.FontDimen.Small
                };
                // The button's text color and its frame's border color are both bound to
                // TextColorPromotion. The item therefore sets the button's look directly rather
                // than through a converter.
                promotionLabel.SetBinding(Label.TextColorProperty, "TextColorPromotion");
                promotionLabel.SetBinding(Label.TextProperty, "StrPromotion");

                var promotionFrame = new JFrame
                {
                    Padding = new Thickness(10, 5),
                    Margin = new Thickness(0, 0, 10, 5),
                    CornerRadius = 2,
                    BorderWidth = 2,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Content = promotionLabel
                };
                // The button is visible only when IsApplicable is true. Because a hidden view
                // receives no taps, TapPromotionCommand can only be triggered on applicable items.
                promotionFrame.SetBinding(VisualElement.IsVisibleProperty, "IsApplicable");
                promotionFrame.SetBinding(JFrame.BorderColorProperty, "TextColorPromotion");
                var promotionTap = new TapGestureRecognizer();
                // The command is bound from the item, so a tap runs that item's own command. No
                // CommandParameter is set, so the command receives null.
                promotionTap.SetBinding(TapGestureRecognizer.CommandProperty, "TapPromotionCommand");
                promotionFrame.GestureRecognizers.Add(promotionTap);
                Grid.SetColumn(promotionFrame, 1);
                footerGrid.Children.Add(promotionFrame);

                detailGrid.Children.Add(footerGrid);

                // Assembly runs from the inside out: detailGrid goes into detailFrame, detailFrame
                // into row 1 of cardGrid, and cardGrid into the border. The border is then
                // returned as the root of the card.
                detailFrame.Content = detailGrid;
                cardGrid.Children.Add(detailFrame);
                border.Content = cardGrid;

                return border;
            }
        }
    }
}
