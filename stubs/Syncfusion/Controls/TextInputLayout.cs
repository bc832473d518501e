// Stand-in for Syncfusion.XForms.TextInputLayout (Syncfusion.Core.XForms): holds the leading, input and trailing views
// with the hint and error settings, no drawing.
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    public enum ContainerType
    {
        Filled,
        Outlined,
        None
    }

    public enum ViewPosition
    {
        Inside,
        Outside
    }

    public class LabelStyle : BindableObject
    {
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(Color), typeof(Color), typeof(LabelStyle), Color.Default);

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LabelStyle), -1d);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
    }

    [ContentProperty(nameof(InputView))]
    public class SfTextInputLayout : ContentView
    {
        public static readonly BindableProperty InputViewProperty = BindableProperty.Create(nameof(InputView), typeof(View),
            typeof(SfTextInputLayout), null, propertyChanged: (b, o, n) => ((SfTextInputLayout)b).Arrange());

        public static readonly BindableProperty LeadingViewProperty = BindableProperty.Create(nameof(LeadingView), typeof(View),
            typeof(SfTextInputLayout), null, propertyChanged: (b, o, n) => ((SfTextInputLayout)b).Arrange());

        public static readonly BindableProperty TrailingViewProperty = BindableProperty.Create(nameof(TrailingView), typeof(View),
            typeof(SfTextInputLayout), null, propertyChanged: (b, o, n) => ((SfTextInputLayout)b).Arrange());

        public static readonly BindableProperty HintProperty =
            BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout), string.Empty);

        public static readonly BindableProperty HelperTextProperty =
            BindableProperty.Create(nameof(HelperText), typeof(string), typeof(SfTextInputLayout), string.Empty);

        public static readonly BindableProperty HasErrorProperty =
            BindableProperty.Create(nameof(HasError), typeof(bool), typeof(SfTextInputLayout), false);

        public static readonly BindableProperty ErrorColorProperty =
            BindableProperty.Create(nameof(ErrorColor), typeof(Color), typeof(SfTextInputLayout), Color.Red);

        public static readonly BindableProperty FocusedColorProperty =
            BindableProperty.Create(nameof(FocusedColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);

        public static readonly BindableProperty UnfocusedColorProperty =
            BindableProperty.Create(nameof(UnfocusedColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);

        public static readonly BindableProperty ContainerTypeProperty =
            BindableProperty.Create(nameof(ContainerType), typeof(ContainerType), typeof(SfTextInputLayout), ContainerType.Filled);

        public static readonly BindableProperty ContainerBackgroundColorProperty =
            BindableProperty.Create(nameof(ContainerBackgroundColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);

        public static readonly BindableProperty CharMaxLengthProperty =
            BindableProperty.Create(nameof(CharMaxLength), typeof(int), typeof(SfTextInputLayout), int.MaxValue);

        public static readonly BindableProperty ShowCharCountProperty =
            BindableProperty.Create(nameof(ShowCharCount), typeof(bool), typeof(SfTextInputLayout), false);

        public static readonly BindableProperty InputViewPaddingProperty =
            BindableProperty.Create(nameof(InputViewPadding), typeof(Thickness), typeof(SfTextInputLayout), default(Thickness));

        public static readonly BindableProperty LeadingViewPositionProperty =
            BindableProperty.Create(nameof(LeadingViewPosition), typeof(ViewPosition), typeof(SfTextInputLayout), ViewPosition.Inside);

        public static readonly BindableProperty TrailingViewPositionProperty =
            BindableProperty.Create(nameof(TrailingViewPosition), typeof(ViewPosition), typeof(SfTextInputLayout), ViewPosition.Inside);

        public static readonly BindableProperty ShowTrailingViewProperty = BindableProperty.Create(nameof(ShowTrailingView), typeof(bool),
            typeof(SfTextInputLayout), true, propertyChanged: (b, o, n) => ((SfTextInputLayout)b).Arrange());

        public static readonly BindableProperty OutlineCornerRadiusProperty =
            BindableProperty.Create(nameof(OutlineCornerRadius), typeof(double), typeof(SfTextInputLayout), 4d);

        public static readonly BindableProperty HintLabelStyleProperty =
            BindableProperty.Create(nameof(HintLabelStyle), typeof(LabelStyle), typeof(SfTextInputLayout), null);

        private readonly StackLayout _host = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0 };

        public SfTextInputLayout()
        {
            Content = _host;
        }

        public View InputView { get => (View)GetValue(InputViewProperty); set => SetValue(InputViewProperty, value); }

        public View LeadingView { get => (View)GetValue(LeadingViewProperty); set => SetValue(LeadingViewProperty, value); }

        public View TrailingView { get => (View)GetValue(TrailingViewProperty); set => SetValue(TrailingViewProperty, value); }

        public string Hint { get => (string)GetValue(HintProperty); set => SetValue(HintProperty, value); }

        public string HelperText { get => (string)GetValue(HelperTextProperty); set => SetValue(HelperTextProperty, value); }

        public bool HasError { get => (bool)GetValue(HasErrorProperty); set => SetValue(HasErrorProperty, value); }

        public Color ErrorColor { get => (Color)GetValue(ErrorColorProperty); set => SetValue(ErrorColorProperty, value); }

        public Color FocusedColor { get => (Color)GetValue(FocusedColorProperty); set => SetValue(FocusedColorProperty, value); }

        public Color UnfocusedColor { get => (Color)GetValue(UnfocusedColorProperty); set => SetValue(UnfocusedColorProperty, value); }

        public ContainerType ContainerType { get => (ContainerType)GetValue(ContainerTypeProperty); set => SetValue(ContainerTypeProperty, value); }

        public Color ContainerBackgroundColor { get => (Color)GetValue(ContainerBackgroundColorProperty); set => SetValue(ContainerBackgroundColorProperty, value); }

        public int CharMaxLength { get => (int)GetValue(CharMaxLengthProperty); set => SetValue(CharMaxLengthProperty, value); }

        public bool ShowCharCount { get => (bool)GetValue(ShowCharCountProperty); set => SetValue(ShowCharCountProperty, value); }

        public Thickness InputViewPadding { get => (Thickness)GetValue(InputViewPaddingProperty); set => SetValue(InputViewPaddingProperty, value); }

        public ViewPosition LeadingViewPosition { get => (ViewPosition)GetValue(LeadingViewPositionProperty); set => SetValue(LeadingViewPositionProperty, value); }

        public ViewPosition TrailingViewPosition { get => (ViewPosition)GetValue(TrailingViewPositionProperty); set => SetValue(TrailingViewPositionProperty, value); }

        public bool ShowTrailingView { get => (bool)GetValue(ShowTrailingViewProperty); set => SetValue(ShowTrailingViewProperty, value); }

        public double OutlineCornerRadius { get => (double)GetValue(OutlineCornerRadiusProperty); set => SetValue(OutlineCornerRadiusProperty, value); }

        public LabelStyle HintLabelStyle { get => (LabelStyle)GetValue(HintLabelStyleProperty); set => SetValue(HintLabelStyleProperty, value); }

        /// <summary>
        /// LeadingViewPosition and TrailingViewPosition are ignored, so an Outside view sits in the
        /// same row as an Inside one, unlike Syncfusion's layout, which places an Outside view
        /// beyond the container border.
        /// </summary>
        private void Arrange()
        {
            _host.Children.Clear();
            foreach (var view in new[] { LeadingView, InputView, ShowTrailingView ? TrailingView : null })
            {
                if (view != null) _host.Children.Add(view);
            }
        }
    }
}
