/*
 * A tappable frame holding a stack of an icon label and a text label, stacked vertically by
 * default. One tap recognizer on the frame receives Command and CommandParameter through their
 * changed callbacks, so a tap anywhere on the frame runs the command. Most style properties copy
 * their new value straight onto one child label, while Text, AllCaps and IconText go through
 * UpdateText or UpdateIcon, which also hide a label whose string is null or empty. The children
 * are built in the constructor from the property defaults, so the icon label starts hidden and the
 * text label blank until their strings are set.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>A framed button of an icon (font glyph) and a text, side by side or stacked; a tap runs Command.</summary>
    public class IconTextButton : JFrame
    {
        /// <summary>
        /// Writes into the recognizer created by the field initializer, which already exists
        /// whenever this callback can run.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(IconTextButton),
            propertyChanged: (b, o, n) => ((IconTextButton)b)._tap.Command = (ICommand)n);

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object),
            typeof(IconTextButton), propertyChanged: (b, o, n) => ((IconTextButton)b)._tap.CommandParameter = n);

        /// <summary>
        /// Text and AllCaps share UpdateText because the shown string depends on both; changing
        /// either one recomputes it from the current values.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(IconTextButton),
            string.Empty, propertyChanged: (b, o, n) => ((IconTextButton)b).UpdateText());

        public static readonly BindableProperty AllCapsProperty = BindableProperty.Create(nameof(AllCaps), typeof(bool), typeof(IconTextButton),
            false, propertyChanged: (b, o, n) => ((IconTextButton)b).UpdateText());

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(IconTextButton),
            Color.Black, propertyChanged: (b, o, n) => ((IconTextButton)b)._label.TextColor = (Color)n);

        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(IconTextButton),
            FontDimen.Medium, propertyChanged: (b, o, n) => ((IconTextButton)b)._label.FontSize = (double)n);

        public static readonly BindableProperty TextAttributesProperty = BindableProperty.Create(nameof(TextAttributes), typeof(FontAttributes),
            typeof(IconTextButton), FontAttributes.None, propertyChanged: (b, o, n) => ((IconTextButton)b)._label.FontAttributes = (FontAttributes)n);

        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(IconTextButton),
            string.Empty, propertyChanged: (b, o, n) => ((IconTextButton)b).UpdateIcon());

        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(IconTextButton),
            Color.Black, propertyChanged: (b, o, n) => ((IconTextButton)b)._icon.TextColor = (Color)n);

        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(IconTextButton),
            FontDimen.Large, propertyChanged: (b, o, n) => ((IconTextButton)b)._icon.FontSize = (double)n);

        /// <summary>
        /// The default family is FontAwesome5ProLight; IconText has to be a glyph of whichever
        /// family is set here.
        /// </summary>
        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string),
            typeof(IconTextButton), FontFamilyCore.FontAwesome5ProLight, propertyChanged: (b, o, n) => ((IconTextButton)b)._icon.FontFamily = (string)n);

        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation),
            typeof(IconTextButton), StackOrientation.Vertical, propertyChanged: (b, o, n) => ((IconTextButton)b)._stack.Orientation = (StackOrientation)n);

        private readonly Label _icon;
        private readonly Label _label;
        private readonly StackLayout _stack;
        /// <summary>
        /// Initialised at declaration so the Command and CommandParameter callbacks always have a
        /// recognizer to write to.
        /// </summary>
        private readonly TapGestureRecognizer _tap = new TapGestureRecognizer();

        public IconTextButton()
        {
            Padding = new Thickness(8);
            // Hidden at first so an empty icon takes no room and adds no 8-unit spacing before the
            // text; UpdateIcon shows it once IconText is non-empty.
            _icon = new Label
            {
                FontFamily = IconFontFamily,
                FontSize = IconSize,
                TextColor = IconColor,
                IsVisible = false,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            _label = new Label
            {
                FontSize = TextSize,
                TextColor = TextColor,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The stack reads Orientation's default (Vertical) here; later changes reach it only
            // through the Orientation callback.
            _stack = new StackLayout
            {
                Orientation = Orientation,
                Spacing = 8,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { _icon, _label }
            };
            Content = _stack;
            // The recognizer sits on the frame itself, so taps on its padding count as well as
            // taps on the labels.
            GestureRecognizers.Add(_tap);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool AllCaps
        {
            get => (bool)GetValue(AllCapsProperty);
            set => SetValue(AllCapsProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public double TextSize
        {
            get => (double)GetValue(TextSizeProperty);
            set => SetValue(TextSizeProperty, value);
        }

        public FontAttributes TextAttributes
        {
            get => (FontAttributes)GetValue(TextAttributesProperty);
            set => SetValue(TextAttributesProperty, value);
        }

        public string IconText
        {
            get => (string)GetValue(IconTextProperty);
            set => SetValue(IconTextProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }

        public string IconFontFamily
        {
            get => (string)GetValue(IconFontFamilyProperty);
            set => SetValue(IconFontFamilyProperty, value);
        }

        public StackOrientation Orientation
        {
            get => (StackOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Upper-casing uses the invariant culture, so the result does not depend on the device
        /// language; "Save" with AllCaps shows "SAVE". The null-conditional keeps a null Text from
        /// throwing, and visibility is judged on Text itself, so a null or empty Text hides the
        /// label.
        /// </summary>
        private void UpdateText()
        {
            _label.Text = AllCaps ? Text?.ToUpperInvariant() : Text;
            _label.IsVisible = !string.IsNullOrEmpty(Text);
        }

        /// <summary>
        /// Hiding an empty icon leaves a text-only button with no blank slot: with IconText empty
        /// and Text "OK", only the text label is laid out.
        /// </summary>
        private void UpdateIcon()
        {
            _icon.Text = IconText;
            _icon.IsVisible = !string.IsNullOrEmpty(IconText);
        }
    }
}
