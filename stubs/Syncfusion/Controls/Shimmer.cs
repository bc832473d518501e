// Stand-in for Syncfusion.XForms.Shimmer (Syncfusion.Core.XForms): shows its placeholder view, no animation.
using Xamarin.Forms;

namespace Syncfusion.XForms.Shimmer
{
    public class ShimmerView : View
    {
    }

    public class SfShimmer : ContentView
    {
        /// <summary>
        /// Setting CustomView replaces Content here, so earlier content is lost; Syncfusion's
        /// shimmer keeps both and shows the placeholder only while IsActive.
        /// </summary>
        public static readonly BindableProperty CustomViewProperty = BindableProperty.Create(nameof(CustomView), typeof(View),
            typeof(SfShimmer), null, propertyChanged: (b, o, n) => ((SfShimmer)b).Content = (View)n);

        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(SfShimmer), Color.LightGray);

        public static readonly BindableProperty WaveColorProperty =
            BindableProperty.Create(nameof(WaveColor), typeof(Color), typeof(SfShimmer), Color.White);

        public View CustomView { get => (View)GetValue(CustomViewProperty); set => SetValue(CustomViewProperty, value); }

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public Color WaveColor { get => (Color)GetValue(WaveColorProperty); set => SetValue(WaveColorProperty, value); }
    }
}
