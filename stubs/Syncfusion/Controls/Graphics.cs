// Stand-in for Syncfusion.XForms.Graphics (Syncfusion.Core.XForms): gradient settings, no drawing.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.Graphics
{
    public class SfGradientStop : BindableObject
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(SfGradientStop), default(Color));

        public static readonly BindableProperty OffsetProperty =
            BindableProperty.Create(nameof(Offset), typeof(double), typeof(SfGradientStop), 0d);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public double Offset { get => (double)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    }

    public abstract class SfGradientBrush : BindableObject
    {
        protected SfGradientBrush()
        {
            GradientStops.CollectionChanged += (s, e) =>
            {
                foreach (var stop in GradientStops) SetInheritedBindingContext(stop, BindingContext);
            };
        }

        public ObservableCollection<SfGradientStop> GradientStops { get; } = new ObservableCollection<SfGradientStop>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var stop in GradientStops) SetInheritedBindingContext(stop, BindingContext);
        }
    }

    /// <summary>
    /// This stub's body is empty, so it has no start or end point and the direction of the gradient
    /// cannot be set, unlike Syncfusion's SfLinearGradientBrush, which has StartPoint and EndPoint.
    /// </summary>
    public class SfLinearGradientBrush : SfGradientBrush
    {
    }

    public class SfGradientView : View
    {
        public static readonly BindableProperty BackgroundBrushProperty = BindableProperty.Create(nameof(BackgroundBrush),
            typeof(SfGradientBrush), typeof(SfGradientView), null,
            propertyChanged: (b, o, n) =>
            {
                if (n is SfGradientBrush brush) SetInheritedBindingContext(brush, b.BindingContext);
            });

        public SfGradientBrush BackgroundBrush
        {
            get => (SfGradientBrush)GetValue(BackgroundBrushProperty);
            set => SetValue(BackgroundBrushProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BackgroundBrush != null) SetInheritedBindingContext(BackgroundBrush, BindingContext);
        }
    }
}
