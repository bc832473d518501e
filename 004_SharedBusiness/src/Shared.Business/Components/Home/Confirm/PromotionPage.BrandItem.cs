/*
 * Defines one data template, shared by every instance of the page, that draws each bound item as a
 * small rounded pill: a bold, white, single-line label centred inside a semi-transparent frame in
 * the primary colour.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PromotionPage : LfContentPage
    {
        public static DataTemplate BrandItemTemplate { get; } = new DataTemplate(() =>
        {
            var label = new Label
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
            // The "." path binds the text to the item itself, so each element of the source (for
            // example a brand name string) is shown as it is, with long text cut off at the end.
            label.SetBinding(Label.TextProperty, ".");

            var frame = new JFrame
            {
                Opacity = 0.8,
                BackgroundColor = Shared.Core.Resources.Colors.Primary,
                CornerRadius = 8f,
                WidthRequest = 120,
                HeightRequest = 25,
                Padding = new Thickness(0),
                Content = label
            };
            // The border width is set to zero so that only the rounded background shows around the
            // label.
            frame.SetValue(JFrame.BorderWidthProperty, 0f);

            return frame;
        });
    }
}
