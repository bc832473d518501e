/*
 * Two map widgets. CachedImageExtend adds a TintColor bindable property to FFImageLoading's
 * CachedImage and stores it with no callback of its own. MapButton is a JIcon preset with a white
 * background and a centred FontAwesome glyph; IconText and IconColor are forwarded to the
 * inherited Text and TextColor, and each change to Command or CommandParameter replaces its tap
 * recognizer with one carrying both current values.
 */
using FFImageLoading.Forms;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>A cached image tinted with one colour (Color.Default keeps its own colours).</summary>
    public class CachedImageExtend : CachedImage
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(CachedImageExtend), Color.Default);

        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }
    }

    /// <summary>A round icon button laid over the map (my location, zoom...); a tap runs Command with CommandParameter.</summary>
    public class MapButton : JIcon
    {
        /// <summary>
        /// Forwards to the inherited Text, so a Text set directly is overwritten by the next
        /// IconText change.
        /// </summary>
        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(MapButton),
            string.Empty, propertyChanged: (b, o, n) => ((MapButton)b).Text = (string)n);

        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(MapButton),
            Color.Default, propertyChanged: (b, o, n) => ((MapButton)b).TextColor = (Color)n);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MapButton));

        public MapButton()
        {
            FontFamily = FontFamilyCore.FontAwesome5ProLight;
            FontSize = FontDimen.Large;
            BackgroundColor = Color.White;
            HorizontalTextAlignment = TextAlignment.Center;
            VerticalTextAlignment = TextAlignment.Center;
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

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// Clearing before adding keeps exactly one recognizer, so a tap never runs a stale command
        /// or runs twice. Rebuilding on either property keeps command and parameter in step:
        /// setting the parameter after the command still yields a recognizer holding both.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == CommandProperty.PropertyName || propertyName == CommandParameterProperty.PropertyName)
            {
                GestureRecognizers.Clear();
                GestureRecognizers.Add(new TapGestureRecognizer { Command = Command, CommandParameter = CommandParameter });
            }
        }
    }
}
