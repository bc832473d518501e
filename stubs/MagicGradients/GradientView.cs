// Stand-in for MagicGradients: a view that holds its gradients; nothing is drawn.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace MagicGradients
{
    public interface IGradientSource
    {
    }

    /// <summary>
    /// Only a colour here; the library's stops also carry an offset.
    /// </summary>
    public class GradientStop : BindableObject
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(GradientStop), Color.White);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }
    }

    [ContentProperty(nameof(Stops))]
    public abstract class Gradient : BindableObject, IGradientSource
    {
        public ObservableCollection<GradientStop> Stops { get; set; } = new ObservableCollection<GradientStop>();
    }

    public class LinearGradient : Gradient
    {
    }

    public class GradientView : View
    {
        public static readonly BindableProperty GradientSourceProperty =
            BindableProperty.Create(nameof(GradientSource), typeof(IGradientSource), typeof(GradientView), null);

        public IGradientSource GradientSource
        {
            get => (IGradientSource)GetValue(GradientSourceProperty);
            set => SetValue(GradientSourceProperty, value);
        }
    }
}
