/*
 * Builds in code the row view for a saved address and defines the option object passed to the
 * search page. The row is a white grid: column 0 holds an icon whose text binds to Icon, and
 * column 1 holds a grid with the bound Text and AddressDisplay labels above a one-unit divider.
 * WithBinding lets each binding be set inline inside the nested collection initializers.
 */
using System;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Search 
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchAddressPage : LfContentPage
	{
        #region LoadDataTemplate
        /// <summary>
        /// Returns object so the result can serve as a template factory result; a new view tree is
        /// built on every call.
        /// </summary>
        private object LoadDataTemplate()
		{
            return new Grid()
            {
                BackgroundColor = Color.White,
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition() { Width = new GridLength(0, GridUnitType.Auto) },
                    new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
                },
                Children =
                {
                    WithBinding(new JIcon()
                    {
                        FontFamily = FontFamilyCore.FontAwesome5ProLight,
                        Size = 20,
                        Margin = new Thickness(10,0,0,0),
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                    }, Label.TextProperty, "Icon"),
                    {
                        new Grid
                        {
                            // This grid is added with the trailing 1, 0, which Grid's Children.Add
                            // reads as column 1, row 0. Its first row sizes to the texts, and its
                            // second row is a fixed one-unit row for the divider.
                            Margin = new Thickness(8,0,0,0),
                            RowSpacing = 0,
                            RowDefinitions =
                            {
                                new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto) },
                                new RowDefinition() { Height = new GridLength(1, GridUnitType.Absolute) },
                            },
                            Children =
                            {
                                new Grid()
                                {
                                    // Padding is left 0, top 10, right 8, bottom 10. The name
                                    // label takes row 0 by default, and the address label is added
                                    // with 0, 1, meaning column 0, row 1. Both labels are
                                    // single-line and cut at the tail.
                                    Padding=new Thickness(0,10,8,10),
                                    RowSpacing = 0,
                                    RowDefinitions =
                                    {
                                        new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto) },
                                        new RowDefinition() { Height = new GridLength(0, GridUnitType.Auto) },
                                    },
                                    Children =
                                    {
                                        WithBinding(new Label()
                                        {
                                            FontAttributes=FontAttributes.Bold,
                                            FontSize = 16,
                                            MaxLines=1,
                                            LineBreakMode = LineBreakMode.TailTruncation,
                                            TextColor = Colors.TextColorDark,
                                        }, Label.TextProperty, "Text"),
                                        {
                                            WithBinding(new Label()
                                            {
                                                FontSize = 12,
                                                MaxLines=1,
                                                LineBreakMode = LineBreakMode.TailTruncation,
                                                VerticalTextAlignment = TextAlignment.Center,
                                                TextColor = Colors.TextColorDark,
                                            }, Label.TextProperty, "AddressDisplay"),
                                            0, 1
                                        }
                                    }
                                },
                                {
                                    new HDivider()
                                    {
                                        // Added with 0, 1 into the one-unit absolute row, so the
                                        // divider draws as a one-unit line under the texts.
                                        BackgroundColor=Color.LightGray,
                                        HorizontalOptions = LayoutOptions.FillAndExpand
                                    },
                                    0, 1
                                }
                            }
                        },
                        1, 0
                    },
                }
            };

        }

        /// <summary>
        /// Sets the binding and returns the same instance typed as T, so the call can be used as an
        /// expression wherever a view is expected.
        /// </summary>
        private static T WithBinding<T>(T view, BindableProperty property, string path) where T : BindableObject
        {
            view.SetBinding(property, path);
            return view;
        }
        #endregion
    }

    /// <summary>
    /// The search providers read Source to pick the distance setting. They use CurrentAddress as
    /// the search location, or DefaultAddress when CurrentAddress is null or IsOrigin.
    /// </summary>
    public class SearchAddressPageParams
    {
        public SourceSearch Source { get; set; }
        public FavoriteSearch FavoriteSearch { get; set; }
        public string Title { get; set; } = null;

        /// <summary>
        /// When both addresses are null, the providers search around latitude 0, longitude 0.
        /// </summary>
        public Models.Address CurrentAddress { get; set; } = null;
        public Models.Address DefaultAddress { get; set; } = null;

        public Action<Models.BaAddress, string> HandleAddress { get; set; } = null;
        public Action Back { get; set; } = null;

        public string SearchText { get; set; } = null;
        public int Distance { get; set; }
    }
}
