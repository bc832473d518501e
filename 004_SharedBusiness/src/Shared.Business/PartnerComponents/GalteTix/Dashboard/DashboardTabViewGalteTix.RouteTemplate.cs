/*
 * Builds the visual template for route items on a dashboard tab. The constructor loads the
 * compiled XAML half of this partial grid. CreateRouteItemTemplate returns a DataTemplate whose
 * factory builds a fresh two-row grid each time it runs. Each grid holds a circular icon above a
 * bold, single-line name, bound to the item's Source, TintColor and RouteName.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabViewGalteTix : Grid
    {
        public DashboardTabViewGalteTix()
        {
            // Loads the XAML-declared part of this partial class.
            InitializeComponent();
        }

        private DataTemplate CreateRouteItemTemplate()
        {
            // The factory lambda runs once per created view, so no controls are shared between
            // items; bindings resolve against each item's binding context.
            return new DataTemplate(() =>
            {
                var itemGrid = new Grid
                {
                    RowSpacing = 0
                };
                // Row 0 holds the icon and row 1 the name; Auto heights size each row to its
                // content.
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var iconGrid = new Grid
                {
                    HeightRequest = 60,
                    WidthRequest = 60
                };

                // A 30 corner radius on a 60 by 60 border makes it a full circle.
                var iconBorder = new SfBorder
                {
                    BackgroundColor = Colors.Primary,
                    HeightRequest = 60,
                    WidthRequest = 60,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    HasShadow = true,
                    ShadowColor = Color.DarkGray,
                    CornerRadius = new Thickness(30),
                    BorderWidth = 0,
                    BorderColor = Color.Transparent
                };
                iconGrid.Children.Add(iconBorder);

                // The 52-unit image inside the 60-unit border leaves a 4-unit Primary-colored ring
                // on each side; ErrorPlaceholder shows when the source fails to load.
                var icon = new CachedImageExtend
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    DownsampleToViewSize = false,
                    WidthRequest = 52,
                    HeightRequest = 52,
                    BitmapOptimizations = true,
                    ErrorPlaceholder = Images.IcRouteDefault
                };
                icon.SetBinding(CachedImage.SourceProperty, "Source");
                icon.SetBinding(CachedImageExtend.TintColorProperty, "TintColor");
                icon.Transformations.Add(new CircleTransformation());
                iconGrid.Children.Add(icon);

                // No row is set, so the icon grid stays in row 0.
                itemGrid.Children.Add(iconGrid);

                var nameLabel = new Label
                {
                    TextColor = Color.Black,
                    FontSize = FontDimen.SmallPlus,
                    FontAttributes = FontAttributes.Bold,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetRow(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, "RouteName");

                // Looks first in this view's Resources and falls back to application resources
                // only when the key is not found there.
                object boldFont = null;
                if ((Resources == null || !Resources.TryGetValue("BoldFont", out boldFont)) && Application.Current != null)
                {
                    Application.Current.Resources.TryGetValue("BoldFont", out boldFont);
                }
                // The `as string` cast yields null when no resource was found or it is not a
                // string.
                nameLabel.FontFamily = boldFont as string;

                itemGrid.Children.Add(nameLabel);

                return itemGrid;
            });
        }
    }
}
