/*
 * A horizontal bar with a font icon on the left and a title taking the remaining width. Five
 * bindable properties feed the two private child views through their changed callbacks: the glyph,
 * colour and command go to the JIcon, and the title text and colour go to the label. Both children
 * are built and added once in the constructor, so every callback finds them. The colours start
 * white from the property defaults, and the glyph, title and command stay empty until set.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    /// <summary>A page's top bar: a font icon (e.g. the back arrow) that runs Command when tapped, then the title.</summary>
    public class Header : StackLayout
    {
        public static readonly BindableProperty IconNameProperty =
            BindableProperty.Create(nameof(IconName), typeof(string), typeof(Header), null, propertyChanged: (b, o, n) => ((Header)b)._icon.Text = (string)n);

        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(Header), Color.White, propertyChanged: (b, o, n) => ((Header)b)._icon.TextColor = (Color)n);

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(Header), null, propertyChanged: (b, o, n) => ((Header)b)._title.Text = (string)n);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Header), Color.White, propertyChanged: (b, o, n) => ((Header)b)._title.TextColor = (Color)n);

        /// <summary>
        /// The command is handed to the icon view alone; the header adds no tap handling of its
        /// own, so the title and the rest of the bar do not run it.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Header), null, propertyChanged: (b, o, n) => ((Header)b)._icon.Command = (ICommand)n);

        private readonly JIcon _icon;
        private readonly Label _title;

        public Header()
        {
            Orientation = StackOrientation.Horizontal;
            // No spacing between children, because the icon's own horizontal padding provides the
            // gap before the title.
            Spacing = 0;
            // The icon uses the FontAwesome5ProLight family, so IconName must be a glyph of that
            // font; the initial colour is copied from the IconColor default since no callback
            // fires for defaults.
            _icon = new JIcon
            {
                FontFamily = FontFamilyCore.FontAwesome5ProLight,
                FontSize = 24,
                TextColor = IconColor,
                Padding = new Thickness(10, 0),
                VerticalOptions = LayoutOptions.Center
            };
            // StartAndExpand lets the title take the width left after the icon while its text
            // stays aligned right next to the icon.
            _title = new Label
            {
                FontSize = 20,
                TextColor = TextColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            Children.Add(_icon);
            Children.Add(_title);
        }

        /// <summary>The icon's glyph in the FontAwesome font.</summary>
        public string IconName
        {
            get => (string)GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
    }
}
