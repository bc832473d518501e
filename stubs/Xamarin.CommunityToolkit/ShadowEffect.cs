// Stand-in for Xamarin.CommunityToolkit: shadow settings kept as attached properties; nothing is drawn.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public class ShadowEffect : RoutingEffect
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.CreateAttached("Color", typeof(Color), typeof(ShadowEffect), Color.Default);

        public static readonly BindableProperty RadiusProperty =
            BindableProperty.CreateAttached("Radius", typeof(double), typeof(ShadowEffect), -1.0);

        public ShadowEffect() : base("XamarinCommunityToolkit.ShadowEffect")
        {
        }

        /// <summary>
        /// Only setters for color and radius exist here; the toolkit also offers getters and
        /// opacity and offset properties.
        /// </summary>
        public static void SetColor(BindableObject bindable, Color value) => bindable.SetValue(ColorProperty, value);

        public static void SetRadius(BindableObject bindable, double value) => bindable.SetValue(RadiusProperty, value);
    }
}
