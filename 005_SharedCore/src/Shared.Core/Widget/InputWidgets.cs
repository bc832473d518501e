using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>An entry that takes the focus when its view model asks for it (IsRequestFocus).</summary>
    public class AutoFocusEntry : Entry
    {
        public static readonly BindableProperty IsRequestFocusProperty = BindableProperty.Create(nameof(IsRequestFocus), typeof(bool),
            typeof(AutoFocusEntry), false, propertyChanged: (b, o, n) => RequestFocus((VisualElement)b, (bool)n));

        public bool IsRequestFocus
        {
            get => (bool)GetValue(IsRequestFocusProperty);
            set => SetValue(IsRequestFocusProperty, value);
        }

        internal static void RequestFocus(VisualElement view, bool isRequested)
        {
            if (isRequested)
            {
                Device.BeginInvokeOnMainThread(() => view.Focus());
            }
        }
    }

    /// <summary>A multi-line entry that takes the focus when its view model asks for it (IsRequestFocus).</summary>
    public partial class JEditor : Editor
    {
        public static readonly BindableProperty IsRequestFocusProperty = BindableProperty.Create(nameof(IsRequestFocus), typeof(bool),
            typeof(JEditor), false, propertyChanged: (b, o, n) => AutoFocusEntry.RequestFocus((VisualElement)b, (bool)n));

        public bool IsRequestFocus
        {
            get => (bool)GetValue(IsRequestFocusProperty);
            set => SetValue(IsRequestFocusProperty, value);
        }
    }

    /// <summary>The waves spreading around the car being looked for; they run while IsStart.</summary>
    public class RippleBackground : ContentView
    {
        public static readonly BindableProperty IsStartProperty = BindableProperty.Create(nameof(IsStart), typeof(bool), typeof(RippleBackground), false);

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(RippleBackground), Color.Default);

        public bool IsStart
        {
            get => (bool)GetValue(IsStartProperty);
            set => SetValue(IsStartProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }
    }
}
