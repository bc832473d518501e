#pragma warning disable 1591

namespace Shared.Business.PartnerComponents.RalreRio.Rating {
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("PartnerComponents\\RalreRio\\Rating\\RatingMainGridG7V5.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class RatingMainGridG7V5 : global::Shared.Business.Components.Home.Main.MainGrid {
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(RatingMainGridG7V5));
            RateReasonStackLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "RateReasonStackLayout");
        }

        private object CreateRateReasonItemView() {
            var grid = new global::Xamarin.Forms.Grid {
                ColumnSpacing = 1d
            };
            grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(32d) });
            grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = global::Xamarin.Forms.GridLength.Star });

            var tapGesture = new global::Xamarin.Forms.TapGestureRecognizer();
            tapGesture.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandProperty,
                new global::Xamarin.Forms.Binding("BindingContext.SelectReasonCommand", source: RateReasonStackLayout));
            tapGesture.SetBinding(global::Xamarin.Forms.TapGestureRecognizer.CommandParameterProperty,
                new global::Xamarin.Forms.Binding("."));
            grid.GestureRecognizers.Add(tapGesture);

            var checkIcon = new global::Shared.Core.Widget.JIcon {
                Margin = new global::Xamarin.Forms.Thickness(5d, 0d, 0d, 0d),
                Size = global::Shared.Core.Resources.FontDimen.Medium,
                VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand,
                HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start
            };
            checkIcon.SetBinding(global::Xamarin.Forms.Label.TextColorProperty,
                new global::Xamarin.Forms.Binding("IsActive", converter: GetConverter("SelectColorConverter")));
            checkIcon.SetBinding(global::Xamarin.Forms.Label.FontFamilyProperty,
                new global::Xamarin.Forms.Binding("IsActive", converter: GetConverter("FontFamilyConverter")));
            checkIcon.SetBinding(global::Xamarin.Forms.Label.TextProperty,
                new global::Xamarin.Forms.Binding("IsActive", converter: GetConverter("CheckSquareIconConverter")));
            global::Xamarin.Forms.Grid.SetColumn(checkIcon, 0);
            grid.Children.Add(checkIcon);

            var nameLabel = new global::Xamarin.Forms.Label {
                TextColor = global::Shared.Business.Resources.Colors.TextColorDark,
                FontSize = global::Shared.Core.Resources.FontDimen.SmallPlus,
                VerticalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand,
                HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start
            };
            global::Xamarin.Forms.Grid.SetColumn(nameLabel, 1);
            nameLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("NameVi"));
            grid.Children.Add(nameLabel);

            return grid;
        }

        private global::Xamarin.Forms.IValueConverter GetConverter(string key) {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return (global::Xamarin.Forms.IValueConverter)value;
            return (global::Xamarin.Forms.IValueConverter)global::Xamarin.Forms.Application.Current.Resources[key];
        }
    }
}

#pragma warning restore 1591
