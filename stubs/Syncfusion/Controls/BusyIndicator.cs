// Stand-in for Syncfusion.SfBusyIndicator.XForms: indicator settings, no animation.
using Xamarin.Forms;

namespace Syncfusion.SfBusyIndicator.XForms
{
    public enum AnimationTypes
    {
        Ball,
        Battery,
        DoubleCircle,
        ECG,
        Globe,
        HorizontalPulsingBox,
        MovieTimer,
        Print,
        Rectangle,
        RollingBall,
        SingleCircle,
        SlicedCircle,
        ZoomingTarget,
        Gear,
        Box,
        LinearMaterial,
        CircularMaterial,
        SingleCircleMaterial,
        SingleCircularMaterial,
        Cupertino,
        ThreeBalls
    }

    public class SfBusyIndicator : View
    {
        public static readonly BindableProperty AnimationTypeProperty =
            BindableProperty.Create(nameof(AnimationType), typeof(AnimationTypes), typeof(SfBusyIndicator), AnimationTypes.Ball);

        public static readonly BindableProperty DurationProperty =
            BindableProperty.Create(nameof(Duration), typeof(float), typeof(SfBusyIndicator), 1f);

        public static readonly BindableProperty EnableAnimationProperty =
            BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(SfBusyIndicator), true);

        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(SfBusyIndicator), true);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfBusyIndicator), Color.Black);

        public static readonly BindableProperty ViewBoxHeightProperty =
            BindableProperty.Create(nameof(ViewBoxHeight), typeof(int), typeof(SfBusyIndicator), 0);

        public static readonly BindableProperty ViewBoxWidthProperty =
            BindableProperty.Create(nameof(ViewBoxWidth), typeof(int), typeof(SfBusyIndicator), 0);

        public AnimationTypes AnimationType { get => (AnimationTypes)GetValue(AnimationTypeProperty); set => SetValue(AnimationTypeProperty, value); }

        public float Duration { get => (float)GetValue(DurationProperty); set => SetValue(DurationProperty, value); }

        public bool EnableAnimation { get => (bool)GetValue(EnableAnimationProperty); set => SetValue(EnableAnimationProperty, value); }

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }

        public int ViewBoxHeight { get => (int)GetValue(ViewBoxHeightProperty); set => SetValue(ViewBoxHeightProperty, value); }

        public int ViewBoxWidth { get => (int)GetValue(ViewBoxWidthProperty); set => SetValue(ViewBoxWidthProperty, value); }
    }
}
