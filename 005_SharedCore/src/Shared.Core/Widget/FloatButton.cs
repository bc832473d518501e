/*
 * A floating button made of a shadowed frame with one centred label as its content, whose glyph,
 * colour and font family come from three bindable properties. Each property's changed callback
 * writes the new value straight onto that label, so the label alone shows them while the getters
 * only read the bindable store. The frame has no padding, so the label fills it.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>A round floating button showing a font glyph (IconText in FontFamily, coloured IconColor).</summary>
    public class FloatButton : Frame
    {
        public static readonly BindableProperty IconTextProperty =
            BindableProperty.Create(nameof(IconText), typeof(string), typeof(FloatButton), null, propertyChanged: (b, o, n) => ((FloatButton)b)._icon.Text = (string)n);

        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(FloatButton), Color.White, propertyChanged: (b, o, n) => ((FloatButton)b)._icon.TextColor = (Color)n);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(FloatButton), null, propertyChanged: (b, o, n) => ((FloatButton)b)._icon.FontFamily = (string)n);

        /// <summary>
        /// Created in the constructor and never replaced; the changed callbacks can only run on an
        /// existing instance, so they always find it.
        /// </summary>
        private readonly Label _icon;

        public FloatButton()
        {
            Padding = 0;
            HasShadow = true;
            // The label takes the IconColor default (white) here, because no changed callback runs
            // for a default value; its text and font family stay unset until their properties are
            // set.
            _icon = new Label
            {
                TextColor = IconColor,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Content = _icon;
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

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }
    }
}
