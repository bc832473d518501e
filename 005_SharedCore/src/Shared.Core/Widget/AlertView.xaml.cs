/*
 * A tappable view that exposes text, color, size, font attributes and a command as bindable
 * properties and mirrors each change onto its label. Every setter goes through SetValue, which
 * calls OnPropertyChanged. That override raises this type's PropertyChanged event, then copies the
 * new value to XLabel or rebuilds the tap recognizer.
 */
using System.ComponentModel;
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public partial class AlertView : INotifyPropertyChanged
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(AlertView), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create("TextColor", typeof(Color), typeof(AlertView), Color.Black,
                BindingMode.OneWay);

        public static readonly BindableProperty TextSizeProperty =
            BindableProperty.Create("TextSize", typeof(double), typeof(AlertView), null, BindingMode.OneWay);

        public static readonly BindableProperty TextAttributesProperty =
            BindableProperty.Create("TextAttributes", typeof(FontAttributes), typeof(AlertView), FontAttributes.None, BindingMode.OneWay);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            "Command", typeof(ICommand), typeof(AlertView), null, BindingMode.OneWay);

        public AlertView()
        {
            // Must run before the assignments below: changing TextSize reaches OnPropertyChanged,
            // which writes to XLabel, and XLabel exists only after InitializeComponent.
            InitializeComponent();
            Padding = new Thickness(4, 4, 4, 4);
            TextSize = FontDimen.Large;
            BackgroundColor = Color.White;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public double TextSize
        {
            set => SetValue(TextSizeProperty, value);
            get => (double)GetValue(TextSizeProperty);
        }

        public string Text
        {
            set => SetValue(TextProperty, value);
            get => (string)GetValue(TextProperty);
        }

        public Color TextColor
        {
            set => SetValue(TextColorProperty, value);
            get => (Color)GetValue(TextColorProperty);
        }

        public FontAttributes TextAttributes
        {
            set => SetValue(TextAttributesProperty, value);
            get => (FontAttributes)GetValue(TextAttributesProperty);
        }

        public ICommand Command
        {
            set => SetValue(CommandProperty, value);
            get => (ICommand)GetValue(CommandProperty);
        }

        /// <summary>
        /// Bindable property defaults do not pass through here, so XLabel keeps its own values
        /// until a property is actually set. For example, the Black default of TextColor is never
        /// pushed to the label.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Raised for every property name, including names none of the branches below handle.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == TextProperty.PropertyName)
            {
                XLabel.Text = Text;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                XLabel.TextColor = TextColor;
            }
            else if (propertyName == TextSizeProperty.PropertyName)
            {
                XLabel.FontSize = TextSize;
            }
            else if (propertyName == TextAttributesProperty.PropertyName)
            {
                XLabel.FontAttributes = TextAttributes;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing first keeps exactly one recognizer, so reassigning Command replaces the
                // tap target instead of stacking handlers. A null Command still leaves one
                // recognizer, with nothing to execute.
                GestureRecognizers.Clear();
                GestureRecognizers.Add(new TapGestureRecognizer { Command = Command });
            }
        }
    }
}
