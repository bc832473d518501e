using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using BusinessColors = Shared.Business.Resources.Colors;

namespace Shared.Business.Components.Search
{
    public partial class SearchAddressPage
    {
        private void SetBinding(BindableProperty targetProperty, string path)
        {
            base.SetBinding(targetProperty, new Binding(path));
        }

        /// <summary>An address found by the auto-complete search (BaAddress: Name, FormattedAddress).</summary>
        private sealed class AutoCompleteItemTemplate
        {
            public object[] parentValues;
            public SearchAddressPage root;

            public object LoadDataTemplate()
            {
                var grid = new Grid { RowSpacing = 0, BackgroundColor = Color.White };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.Children.Add(new JIcon
                {
                    Margin = new Thickness(10, 0, 0, 0),
                    FontFamily = FontFamilyCore.FontAwesome5ProLight,
                    Size = 24,
                    TextIcon = "\uF3C5",
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                });

                var texts = new StackLayout { Margin = new Thickness(16, 0, 0, 0), Padding = new Thickness(0, 10), Spacing = 0 };
                Grid.SetColumn(texts, 1);
                var name = new Label { FontAttributes = FontAttributes.Bold, FontSize = 16, TextColor = BusinessColors.TextColorDark };
                name.SetBinding(Label.TextProperty, "Name");
                var address = new Label { FontSize = 12, TextColor = BusinessColors.TextColorDark };
                address.SetBinding(Label.TextProperty, "FormattedAddress");
                texts.Children.Add(name);
                texts.Children.Add(address);
                texts.Children.Add(new HDivider { BackgroundColor = Color.LightGray, HorizontalOptions = LayoutOptions.FillAndExpand });
                grid.Children.Add(texts);
                return grid;
            }
        }

        /// <summary>The swipe action of a saved address: removes it (TapRemoveCommand).</summary>
        private sealed class PrioritySwipeTemplate
        {
            public object[] parentValues;
            public SearchAddressPage root;

            public object LoadDataTemplate()
            {
                var grid = new Grid { BackgroundColor = Color.Red };
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.TapRemoveCommand", source: root));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tap);
                grid.Children.Add(new JIcon
                {
                    FontFamily = FontFamilyCore.FontAwesome5ProLight,
                    Size = 24,
                    Color = Color.White,
                    TextIcon = "\uF2ED",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                });
                return grid;
            }
        }

        /// <summary>A saved address (AddressHistoryViewModel: Icon, Text, AddressDisplay).</summary>
        private sealed class PriorityItemTemplate
        {
            public object[] parentValues;
            public SearchAddressPage root;

            public object LoadDataTemplate()
            {
                return root.LoadDataTemplate();
            }
        }
    }
}
