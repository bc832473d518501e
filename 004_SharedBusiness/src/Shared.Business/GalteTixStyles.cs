/*
 * Registers keyed styles into a given ResourceDictionary. Each style is built by the private Style
 * helper from pairs of bindable property and value, so XAML that names these keys gets the
 * matching setters.
 */
using Shared.Business.Resources;
using Xamarin.Forms;

namespace Shared.Business
{
    /// <summary>The styles that the GalteTix confirm fragment (BookingConfirmFragmentGalteTix.xaml) names, as app resources.</summary>
    public static class GalteTixStyles
    {
        public static void Add(ResourceDictionary resources)
        {
            // Assigning by indexer replaces any entry already stored under the same key, so a
            // second call replaces the earlier styles rather than failing.
            resources["Layout"] = Style(typeof(Grid), (View.VerticalOptionsProperty, LayoutOptions.End));
            // CornerRadius is given as the float 8f because Frame.CornerRadiusProperty holds a
            // float.
            resources["Wrap"] = Style(typeof(Frame), (Layout.PaddingProperty, new Thickness(0)), (Frame.CornerRadiusProperty, 8f), (VisualElement.BackgroundColorProperty, Color.White));
            resources["WrapIcon"] = Style(typeof(StackLayout), (View.VerticalOptionsProperty, LayoutOptions.Center));
            resources["WrapTitle"] = Style(typeof(StackLayout), (View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand), (View.VerticalOptionsProperty, LayoutOptions.Center));
            resources["WrapButton"] = Style(typeof(StackLayout), (View.VerticalOptionsProperty, LayoutOptions.Center));
            // The icon glyph comes from FontAwesome5Solid through the Text setter, so labels using
            // this style need no text of their own.
            resources["StartAddressIcon"] = Style(typeof(Label), (Label.FontFamilyProperty, FontFamilyCore.FontAwesome5Solid), (Label.TextProperty, "\uf3c5"), (Label.TextColorProperty, Colors.Primary), (Label.FontSizeProperty, 15d));
            resources["MapChange"] = Style(typeof(Button), (Button.FontFamilyProperty, FontFamilyCore.FontAwesome5Solid), (Button.TextProperty, "\uf279"), (Button.TextColorProperty, Colors.Primary), (VisualElement.BackgroundColorProperty, Color.Transparent));
        }

        private static Style Style(System.Type targetType, params (BindableProperty Property, object Value)[] setters)
        {
            var style = new Style(targetType);
            // Each tuple becomes one Setter, added in the order given.
            foreach (var (property, value) in setters)
            {
                style.Setters.Add(new Setter { Property = property, Value = value });
            }
            return style;
        }
    }
}
