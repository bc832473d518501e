/*
 * Supplies code-built item templates for the dashboard's bonus row and its content-block list. The
 * bonus template makes a rounded, shadowed card with an image above a name of up to two lines. It
 * wires the card's tap to a page-level command by finding the advertise carousel through the name
 * scopes of the objects in parentValues. The content-block template wraps each bound item in a
 * ContentView. The page creates a new helper for each item and puts itself in parentValues; the
 * page constructor fills that name scope.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using Shared.Business.Resources;
using Shared.Core.Resources;
using Shared.Core.Widget;
using SQLite;
using Syncfusion.XForms.Border;
using System.Linq;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTabViewJalbeTor : Grid
    {
        private sealed partial class pr
        {
            internal object LoadDataTemplate()
            {
                // Inside the template the BindingContext is the bonus item, so page-level values
                // are reached through this carousel, whose BindingContext is the page view model.
                // FindReference returns null when no scope in parentValues holds the name.
                var carouselView = FindReference("AdvertiseCarouselView");

                var border = new SfBorder
                {
                    Padding = new Thickness(0),
                    Margin = new Thickness(0, 0, 10, 10),
                    BorderColor = Color.LightGray,
                    HasShadow = true,
                    ShadowColor = Color.LightGray,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White,
                    BorderWidth = 0.5,
                    CornerRadius = new Thickness(8)
                };
                // Every card takes the single width held by the view model's DashboardBonus
                // section, not a size from its own item.
                border.SetBinding(VisualElement.WidthRequestProperty, new Binding("BindingContext.DashboardBonus.WidthRequest", source: carouselView));

                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.DashboardBonusTapCommand", source: carouselView));
                // Passes the bonus item itself to DashboardBonusTapCommand, which expects a
                // DashboardBonusModel.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                border.GestureRecognizers.Add(tapGesture);

                // The star row gives the image all the height left after the fixed 50-unit name
                // row and the 10-unit spacing.
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    RowSpacing = 10,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = new GridLength(50) }
                    }
                };

                var image = new CachedImage
                {
                    DownsampleToViewSize = true,
                    BitmapOptimizations = true,
                    Aspect = Aspect.AspectFill,
                    CacheType = CacheType.All,
                    ErrorPlaceholder = Images.IcAboutLogo
                };
                image.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
                Grid.SetRow(image, 0);
                grid.Children.Add(image);

                var nameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(10, 0, 10, 10),
                    FontSize = FontDimen.Small,
                    TextColor = Color.Black,
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));
                Grid.SetRow(nameLabel, 1);
                grid.Children.Add(nameLabel);

                border.Content = grid;
                return border;
            }

            private object FindReference(string name)
            {
                if (parentValues == null)
                    return null;

                // Returns the first match in parentValues order. Values that are not
                // BindableObjects, or that carry no name scope, are skipped.
                foreach (var value in parentValues)
                {
                    if (value is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope scope)
                    {
                        var found = scope.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
                return null;
            }
        }

        private sealed class ps
        {
            internal object[] parentValues;
            internal DashboardTabViewJalbeTor root;

            internal object LoadDataTemplate()
            {
                var contentView = new ContentView();
                // The bound items are Views themselves, so binding Content to "." places each item
                // directly in the layout.
                contentView.SetBinding(ContentView.ContentProperty, new Binding("."));
                return contentView;
            }
        }
    }
}
