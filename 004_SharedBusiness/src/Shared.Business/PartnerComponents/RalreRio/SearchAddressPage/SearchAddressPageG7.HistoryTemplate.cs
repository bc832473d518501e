/*
 * Builds the item template for the address-history list on SearchAddressPageG7. Each row shows a
 * circled icon on the left and, to its right, a bold one-line name over a one-line address, with a
 * thin divider underneath. The labels and the icon glyph are bound by nameof to properties of
 * AddressHistoryV2ViewModel, so each row shows its own item's values. Positions are set through
 * Grid collection initializers, where an entry of the form view, column, row places the view in
 * that cell.
 */
using Shared.Core.Widget;
using Shared.Business.Components.Search;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Syncfusion.ListView.XForms;
using Shared.Core.Utilities;
using Shared.Connect;
using Newtonsoft.Json.Linq;
using Shared.Core.Log;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.SearchAddressPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAddressPageG7 : LfContentPage
    {
        /// <summary>
        /// Returns a DataTemplate rather than a view, so the list runs the lambda once for each row
        /// it creates and no controls are shared between rows.
        /// </summary>
        DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                var icon = new JIcon
                {
                    FontFamily = FontFamilyCore.FontAwesome6Solid,
                    Size = 20,
                    Color = Shared.Core.Resources.Colors.Primary,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center,
                };
                // The glyph text comes from the item's Icon property rather than a fixed glyph, so
                // each history entry can show a different icon.
                icon.SetBinding(Label.TextProperty, new Binding
                {
                    Path = nameof(Components.HighlightLocation.AddressHistoryV2ViewModel.Icon),
                });

                //Name
                var name = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,

                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,

                    TextColor = Shared.Business.Resources.Colors.TextColorDark,
                };
                // nameof keeps the binding path in step with renames in AddressHistoryV2ViewModel.
                // MaxLines 1 with TailTruncation cuts a long name short instead of wrapping it.
                name.SetBinding(Label.TextProperty, new Binding
                {
                    Path = nameof(Components.HighlightLocation.AddressHistoryV2ViewModel.Text),
                });

                //Address
                var address = new Label
                {
                    FontSize = 12,
                    MaxLines = 1,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalTextAlignment = TextAlignment.Center,

                    TextColor = Shared.Business.Resources.Colors.TextColorDark,
                };
                // Same one-line truncation as the name, at 12 instead of 16 points, so each row
                // stays two text lines tall whatever the address length.
                address.SetBinding(Label.TextProperty, new Binding
                {
                    Path = nameof(Components.HighlightLocation.AddressHistoryV2ViewModel.AddressDisplay),
                });

                // Column 0 is Auto and fits the 36-unit icon circle plus its padding. Column 1 is
                // Star and takes the rest of the width for the texts.
                return new Grid
                {
                    BackgroundColor = Color.White,
                    RowSpacing = 0,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition{Width=GridLength.Auto},
                        new ColumnDefinition{Width=new GridLength(1,GridUnitType.Star) },
                    },
                    Children =
                    {
                        //IconCheckAccepted
                        {
                            new StackLayout
                            {
                                // Left and top padding of 10 set the circle away from the row's
                                // left edge and top.
                                Padding=new Thickness(10,10,0,0),
                                Children=
                                {
                                     new JFrame
                                     {
                                         // CornerRadius 18 is half of the 36 by 36 size, which
                                         // makes the frame a circle with a 1-unit primary-colour
                                         // ring around the icon.
                                         VerticalOptions=LayoutOptions.Center,
                                         HorizontalOptions=LayoutOptions.Center,
                                         BackgroundColor=Color.Transparent,
                                         BorderColor=Shared.Core.Resources.Colors.Primary,
                                         BorderWidth=1,
                                         WidthRequest=36,
                                         HeightRequest=36,
                                         CornerRadius=18,
                                         Content=icon
                                     }
                                }
                            },
                            0, 0
                        },
                        //TextAddress
                        {
                            new Grid
                            {
                                // Row 0 is Auto for the labels. Row 1 is a fixed 1-unit row kept
                                // for the divider, so the line never grows with the content.
                                Margin=new Thickness(8,0,0,0),
                                RowSpacing = 0,
                                RowDefinitions =
                                {
                                    new RowDefinition{Height=GridLength.Auto},
                                    //Divider
                                    new RowDefinition{Height=new GridLength(1,GridUnitType.Absolute)},
                                },
                                Children=
                                {
                                    //Content
                                    new Grid
                                    {
                                        // Padding of 10 above and below and 8 on the right spaces
                                        // the two text lines. name falls into row 0 by default,
                                        // and { address, 0, 1 } places the address in row 1.
                                        Padding=new Thickness(0,10,8,10),
                                        RowSpacing = 0,
                                        RowDefinitions =
                                        {
                                            new RowDefinition{Height=GridLength.Auto},
                                            new RowDefinition{Height=GridLength.Auto},
                                        },
                                        Children=
                                        {
                                            name,
                                            { address, 0, 1 },
                                        }
                                    },
                                    //LineDevider
                                    {
                                        new HDivider
                                        {
                                            // Placed at column 0, row 1 of the enclosing grid,
                                            // which is the 1-unit row, so the line runs under the
                                            // text column and not under the icon.
                                            BackgroundColor=Color.LightGray,
                                            HorizontalOptions=LayoutOptions.FillAndExpand
                                        },
                                        0, 1
                                    },
                                }
                            },
                            1, 0
                        }
                    }
                };
            });
        }
    }
}
