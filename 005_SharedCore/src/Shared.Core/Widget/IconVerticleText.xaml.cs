/*
 * Shows a tappable frame with an icon, a title, a text line and an optional right-hand title with
 * its icon, all driven by bindable properties. BindableObject stores each value, and when a value
 * changes, OnPropertyChanged copies it into the matching child view, so child views only pick up
 * values that were set or changed. The constructor builds the child views first, then sets the
 * icon size and font, which sends both through the same path. Setting Command replaces the frame's
 * gesture recognizers with one tap recognizer that runs it.
 */
using Shared.Core.Resources;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IconVerticleText : JFrame, INotifyPropertyChanged
    {
        /// <summary>
        /// Every property defaults to TwoWay binding. A default declared here is not copied into a
        /// child view by itself, because OnPropertyChanged only runs when a new value differs from
        /// the current one; a Title left at string.Empty never touches TitleLable.
        /// </summary>
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create(nameof(IconName), typeof(string), typeof(IconVerticleText), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(IconVerticleText), Color.Black, BindingMode.TwoWay);
        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(IconVerticleText), null, BindingMode.TwoWay);
        /// <summary>
        /// The constructor replaces the declared 50 with 24, and since 24 differs from 50 the
        /// handler sets IconView.FontSize to 24. Assigning 50 there would raise no change and leave
        /// IconView's own size in place.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(IconVerticleText), 50.0, BindingMode.TwoWay);

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(IconVerticleText), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(IconVerticleText), Color.Black, BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(IconVerticleText), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(IconVerticleText), Color.Black, BindingMode.TwoWay);

        public static readonly BindableProperty RightTitleProperty = BindableProperty.Create(nameof(RightTitle), typeof(string), typeof(IconVerticleText), null, BindingMode.TwoWay);
        public static readonly BindableProperty RightTitleColorProperty = BindableProperty.Create(nameof(RightTitleColor), typeof(Color), typeof(IconVerticleText), Color.Black, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to true, so RightView's visibility only changes once a caller or binding
        /// supplies false, or true again after false.
        /// </summary>
        public static readonly BindableProperty IsVisibleRightProperty = BindableProperty.Create(nameof(IsVisibleRight), typeof(bool), typeof(IconVerticleText), true, BindingMode.TwoWay);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(IconVerticleText), null, BindingMode.TwoWay);

        /// <summary>
        /// Hides the inherited event. Listeners attached through this type or the re-declared
        /// INotifyPropertyChanged interface get this one, so OnPropertyChanged raises it next to
        /// the base call.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public IconVerticleText()
        {
            // Must run before the assignments below, because their change handler writes into
            // IconView, which only exists after this call.
            InitializeComponent();

            IconSize = 24;

            // The declared default is null, so this assignment always counts as a change and
            // applies the font to IconView.
            IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
        }

        public string IconName
        {
            set { SetValue(IconNameProperty, value); }
            get { return (string)GetValue(IconNameProperty); }
        }

        public Color IconColor
        {
            set { SetValue(IconColorProperty, value); }
            get { return (Color)GetValue(IconColorProperty); }
        }

        public string IconFontFamily
        {
            set { SetValue(IconFontFamilyProperty, value); }
            get { return (string)GetValue(IconFontFamilyProperty); }
        }

        public double IconSize
        {
            set { SetValue(IconSizeProperty, value); }
            get { return (double)GetValue(IconSizeProperty); }
        }

        public string Title
        {
            set { SetValue(TitleProperty, value); }
            get { return (string)GetValue(TitleProperty); }
        }

        public string RightTitle
        {
            set { SetValue(RightTitleProperty, value); }
            get { return (string)GetValue(RightTitleProperty); }
        }

        public Color RightTitleColor
        {
            set { SetValue(RightTitleColorProperty, value); }
            get { return (Color)GetValue(RightTitleColorProperty); }
        }

        public Color TitleColor
        {
            set { SetValue(TitleColorProperty, value); }
            get { return (Color)GetValue(TitleColorProperty); }
        }

        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }

        public Color TextColor
        {
            set { SetValue(TextColorProperty, value); }
            get { return (Color)GetValue(TextColorProperty); }
        }

        public bool IsVisibleRight
        {
            set { SetValue(IsVisibleRightProperty, value); }
            get { return (bool)GetValue(IsVisibleRightProperty); }
        }

        public ICommand Command
        {
            set { SetValue(CommandProperty, value); }
            get { return (ICommand)GetValue(CommandProperty); }
        }
        
        /// <summary>
        /// Runs for every property change, including inherited properties; a name that matches no
        /// branch below has no further effect. The base call keeps the framework's own notification
        /// and bindings working.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == TextProperty.PropertyName)
            {
                AddressLabel.Text = Text;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                AddressLabel.TextColor = TextColor;
            }
            else if (propertyName == TitleProperty.PropertyName)
            {
                TitleLable.Text = Title;
            }
            else if (propertyName == TitleColorProperty.PropertyName)
            {
                TitleLable.TextColor = TitleColor;
            }
            else if (propertyName == RightTitleProperty.PropertyName)
            {
                RightTitleView.Text = RightTitle;
            }
            else if (propertyName == RightTitleColorProperty.PropertyName)
            {
                // One colour drives both the right title text and the right icon.
                RightTitleView.TextColor = RightTitleColor;
                RightIcon.TextColor = RightTitleColor;
            }
            else if (propertyName == IconNameProperty.PropertyName)
            {
                // IconName goes to the icon view's TextIcon rather than its Text.
                IconView.TextIcon = IconName;
            }
            else if (propertyName == IconColorProperty.PropertyName)
            {
                IconView.TextColor = IconColor;
            }
            else if (propertyName == IconFontFamilyProperty.PropertyName)
            {
                IconView.FontFamily = IconFontFamily;
            }
            else if (propertyName == IconSizeProperty.PropertyName)
            {
                IconView.FontSize = IconSize;
            }
            else if (propertyName == IsVisibleRightProperty.PropertyName)
            {
                RightView.IsVisible = IsVisibleRight;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing first keeps a single tap recognizer when Command is reassigned, but it
                // also removes any recognizer other code attached to this frame. A null Command
                // still leaves a recognizer that has nothing to run.
                GestureRecognizers.Clear();
                GestureRecognizers.Add(new TapGestureRecognizer { Command = Command });
            }
        }
    }
}
