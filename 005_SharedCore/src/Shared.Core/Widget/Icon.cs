/*
 * An icon view whose content is rebuilt from scratch whenever any of its six bindable properties
 * changes. Every property is created through one helper that attaches the same Refresh callback,
 * so source, mode, font, colour and both sizes share a single update path. Refresh shows an Image
 * when IsImage is set and a centred Label otherwise, replacing the previous content each time.
 */
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>An icon given by one Source: a font glyph (FontFamily, Color, FontSize), or an image of ImageSize when IsImage.</summary>
    public class Icon : ContentView
    {
        public static readonly BindableProperty SourceProperty = Create(nameof(Source), typeof(string), null);

        public static readonly BindableProperty IsImageProperty = Create(nameof(IsImage), typeof(bool), false);

        public static readonly BindableProperty FontFamilyProperty = Create(nameof(FontFamily), typeof(string), null);

        public static readonly BindableProperty ColorProperty = Create(nameof(Color), typeof(Color), Color.Default);

        public static readonly BindableProperty FontSizeProperty = Create(nameof(FontSize), typeof(double), 14d);

        public static readonly BindableProperty ImageSizeProperty = Create(nameof(ImageSize), typeof(double), 24d);

        public Icon()
        {
            // Builds the first label from the defaults (no text, 14-point font), since no changed
            // callback runs until a property is set.
            Refresh();
        }

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        public bool IsImage
        {
            get => (bool)GetValue(IsImageProperty);
            set => SetValue(IsImageProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public double ImageSize
        {
            get => (double)GetValue(ImageSizeProperty);
            set => SetValue(ImageSizeProperty, value);
        }

        /// <summary>
        /// Keeps the owner type and the Refresh callback in one place, so a property added through
        /// it is redrawn on change without extra code.
        /// </summary>
        private static BindableProperty Create(string name, System.Type type, object defaultValue)
        {
            return BindableProperty.Create(name, type, typeof(Icon), defaultValue, propertyChanged: (b, o, n) => ((Icon)b).Refresh());
        }

        /// <summary>
        /// Each call creates a new child view, so setting several properties in a row builds
        /// several views and only the last one stays as Content.
        /// </summary>
        private void Refresh()
        {
            if (IsImage)
            {
                // A null or empty Source gives a null image source instead of converting the empty
                // string; any other string goes through ImageSource's implicit conversion from
                // string. Width and height both take ImageSize, 24 by default, so the image area
                // is square.
                Content = new Image { Source = string.IsNullOrEmpty(Source) ? null : (ImageSource)Source, WidthRequest = ImageSize, HeightRequest = ImageSize };
                return;
            }

            Content = new Label
            {
                Text = Source,
                FontFamily = FontFamily,
                TextColor = Color,
                FontSize = FontSize,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
        }
    }
}
