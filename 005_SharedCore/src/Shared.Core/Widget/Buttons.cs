using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>A frame with a border width and a tap command.</summary>
    public class JFrame : Frame
    {
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(float), typeof(JFrame), 0f);

        public JFrame()
        {
            HasShadow = false;
        }

        public float BorderWidth
        {
            get => (float)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }
    }

    /// <summary>A rounded button filled with the primary colour.</summary>
    public class FillButton : Button
    {
        public FillButton()
        {
            BackgroundColor = Colors.Primary;
            TextColor = Color.White;
            CornerRadius = 8;
        }
    }

    /// <summary>A rounded button with a primary border and no fill.</summary>
    public class OutLineButton : Button
    {
        public OutLineButton()
        {
            BackgroundColor = Color.Transparent;
            TextColor = Colors.Primary;
            BorderColor = Colors.Primary;
            BorderWidth = 1;
            CornerRadius = 8;
        }
    }

    public class HDivider : BoxView
    {
        public HDivider()
        {
            HeightRequest = 1;
            HorizontalOptions = LayoutOptions.Fill;
            Color = Color.Gainsboro;
        }
    }
}
