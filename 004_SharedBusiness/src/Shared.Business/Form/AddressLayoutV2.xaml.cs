/*
 * Builds a composite Grid control with a left icon and an overlay label, a text value, and an
 * optional right icon area with a divider. Each bindable property is declared with two-way
 * binding. OnPropertyChanged copies each changed value onto the matching named child element that
 * InitializeComponent creates. The constructor calls InitializeComponent before setting its
 * defaults, because those assignments reach the children through OnPropertyChanged. Two commands
 * are wired as tap gestures, one on the whole grid and one on the right area only.
 */
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressLayoutV2 : Grid, System.ComponentModel.INotifyPropertyChanged {
        #region Property
        /// <summary>
        /// Glyph text for the left icon, copied to XIcon.Text; the overlay label XLabel takes its
        /// text from LeftIconOver instead.
        /// </summary>
        public static readonly BindableProperty LeftIconProperty = BindableProperty.Create(nameof(LeftIcon), typeof(string), typeof(AddressLayoutV2), string.Empty, BindingMode.TwoWay);
        public string LeftIcon {
            get { return (string)GetValue(LeftIconProperty); }
            set { SetValue(LeftIconProperty, value); }
        }

        public static readonly BindableProperty LeftIconColorProperty = BindableProperty.Create(nameof(LeftIconColor), typeof(Color), typeof(AddressLayoutV2), Color.Black, BindingMode.TwoWay);
        public Color LeftIconColor {
            get { return (Color)GetValue(LeftIconColorProperty); }
            set { SetValue(LeftIconColorProperty, value); }
        }

        public static readonly BindableProperty LeftIconFamilyProperty = BindableProperty.Create(nameof(LeftIconFamily), typeof(string), typeof(AddressLayoutV2), null, BindingMode.TwoWay);
        public string LeftIconFamily {
            get { return (string)GetValue(LeftIconFamilyProperty); }
            set { SetValue(LeftIconFamilyProperty, value); }
        }

        /// <summary>
        /// Copied to XIcon.FontSize when it changes; until then XIcon keeps the size set in XAML.
        /// </summary>
        public static readonly BindableProperty LeftIconSizeProperty = BindableProperty.Create(nameof(LeftIconSize), typeof(double), typeof(AddressLayoutV2), null, BindingMode.TwoWay);
        public double LeftIconSize {
            get { return (double)GetValue(LeftIconSizeProperty); }
            set { SetValue(LeftIconSizeProperty, value); }
        }

        /// <summary>
        /// Text drawn in XLabel, separate from XIcon. Its color and size come from
        /// LeftIconOverColor and LeftIconOverSize. No property here sets XLabel's font family, so
        /// XLabel keeps whatever XAML gives it.
        /// </summary>
        public static readonly BindableProperty LeftIconOverProperty = BindableProperty.Create(nameof(LeftIconOver), typeof(string), typeof(AddressLayoutV2), string.Empty, BindingMode.TwoWay);
        public string LeftIconOver {
            get { return (string)GetValue(LeftIconOverProperty); }
            set { SetValue(LeftIconOverProperty, value); }
        }

        public static readonly BindableProperty LeftIconOverColorProperty = BindableProperty.Create(nameof(LeftIconOverColor), typeof(Color), typeof(AddressLayoutV2), null, BindingMode.TwoWay);
        public Color LeftIconOverColor {
            get { return (Color)GetValue(LeftIconOverColorProperty); }
            set { SetValue(LeftIconOverColorProperty, value); }
        }

        public static readonly BindableProperty LeftIconOverSizeProperty = BindableProperty.Create(nameof(LeftIconOverSize), typeof(double), typeof(AddressLayoutV2), null, BindingMode.TwoWay);
        public double LeftIconOverSize {
            get { return (double)GetValue(LeftIconOverSizeProperty); }
            set { SetValue(LeftIconOverSizeProperty, value); }
        }

        /// <summary>
        /// Text, MaxLines, TextColor and FontSize are all copied to XValue. MaxLines defaults to 1,
        /// so XValue is limited to one line only if MaxLines is later changed to 1 from another
        /// value, or if XAML already sets it.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(AddressLayoutV2), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty MaxLinesProperty = BindableProperty.Create(nameof(MaxLines), typeof(int), typeof(AddressLayoutV2), 1, BindingMode.TwoWay);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(AddressLayoutV2), Color.Black, BindingMode.TwoWay);
        /// <summary>
        /// The constructor replaces this -1 default with FontDimen.Medium. Unless the two are
        /// equal, that raises a change, and XValue receives the medium size.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(AddressLayoutV2), -1d, BindingMode.TwoWay);
        public static readonly BindableProperty RightIconProperty = BindableProperty.Create(nameof(RightIcon), typeof(string), typeof(AddressLayoutV2), null, BindingMode.TwoWay);
        /// <summary>
        /// The constructor overwrites this red default with Colors.Second. The value also colors
        /// VDivider, not just the right icon.
        /// </summary>
        public static readonly BindableProperty RightIconColorProperty = BindableProperty.Create(nameof(RightIconColor), typeof(Color), typeof(AddressLayoutV2), Color.Red, BindingMode.TwoWay);
        public static readonly BindableProperty RightIconFamilyProperty = BindableProperty.Create(nameof(RightIconFamily), typeof(string), typeof(AddressLayoutV2), null, BindingMode.TwoWay);
        /// <summary>
        /// Declared true, but the constructor sets it to false, so RightLayout starts hidden.
        /// Binding or setting true later shows it again.
        /// </summary>
        public static readonly BindableProperty IsVisibleRightProperty = BindableProperty.Create(nameof(IsVisibleRight), typeof(bool), typeof(AddressLayoutV2), true, BindingMode.TwoWay);
        /// <summary>
        /// Attached as a tap on RightLayout only, not on the whole control.
        /// </summary>
        public static readonly BindableProperty RightCommandProperty = BindableProperty.Create(nameof(RightCommand), typeof(ICommand), typeof(AddressLayoutV2), null, BindingMode.TwoWay);
        /// <summary>
        /// Attached as a tap on the whole Grid, which includes the right area.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AddressLayoutV2), null, BindingMode.TwoWay);

        public ICommand Command {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public ICommand RightCommand {
            get { return (ICommand)GetValue(RightCommandProperty); }
            set { SetValue(RightCommandProperty, value); }
        }

        public bool IsVisibleRight {
            get { return (bool)GetValue(IsVisibleRightProperty); }
            set { SetValue(IsVisibleRightProperty, value); }
        }

        public Color RightIconColor {
            get { return (Color)GetValue(RightIconColorProperty); }
            set { SetValue(RightIconColorProperty, value); }
        }

        public string RightIconFamily {
            get { return (string)GetValue(RightIconFamilyProperty); }
            set { SetValue(RightIconFamilyProperty, value); }
        }

        public string RightIcon {
            get { return (string)GetValue(RightIconProperty); }
            set { SetValue(RightIconProperty, value); }
        }

        public Color TextColor {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public string Text {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public int MaxLines {
            get { return (int)GetValue(MaxLinesProperty); }
            set { SetValue(MaxLinesProperty, value); }
        }

        public double FontSize {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        #endregion

        #region Event
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises this class's own PropertyChanged event for the given name by building a new
        /// PropertyChangedEventArgs on each call.
        /// </summary>
        void HandlePropertyChanged(string prop) {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
        }
        #endregion

        #region Start
        public AddressLayoutV2() {
            InitializeComponent();

            // Each assignment goes through SetValue. Only a value that differs from the declared
            // default raises OnPropertyChanged and reaches its child element. A value equal to the
            // default raises nothing and leaves the child with its XAML value.
            LeftIconColor = Core.Resources.Colors.Second;
            RightIconColor = Core.Resources.Colors.Second;
            LeftIconFamily = FontFamilyCore.FontAwesome5Solid;
            RightIconFamily = FontFamilyCore.FontAwesome5ProLight;
            IsVisibleRight = false;
            FontSize = Core.Resources.FontDimen.Medium;

        }


        /// <summary>
        /// Runs after SetValue changes any bindable property, including those inherited from Grid.
        /// The base call comes first so that binding listeners are notified. A property never
        /// changed from its declared default never reaches this method, so its child element keeps
        /// the XAML value.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null) {
            base.OnPropertyChanged(propertyName);
            // The chain matches one property name per branch. Names it does not list, such as
            // Grid's own properties, fall through with only the base handling.
            if (propertyName == TextProperty.PropertyName)
                XValue.Text = Text;
            else if (propertyName == MaxLinesProperty.PropertyName)
                XValue.MaxLines = MaxLines;
            else if (propertyName == TextColorProperty.PropertyName)
                XValue.TextColor = TextColor;
            else if (propertyName == FontSizeProperty.PropertyName)
                XValue.FontSize = FontSize;
            else if (propertyName == RightIconProperty.PropertyName)
                XRightLable.Text = RightIcon;
            else if (propertyName == RightIconFamilyProperty.PropertyName)
                XRightLable.FontFamily = RightIconFamily;
            else if (propertyName == RightIconColorProperty.PropertyName) {
                // One color drives both the right icon and the vertical divider, so the two always
                // match after any change.
                XRightLable.TextColor = RightIconColor;
                VDivider.Color = RightIconColor;
            } else if (propertyName == IsVisibleRightProperty.PropertyName)
                RightLayout.IsVisible = IsVisibleRight;

            else if (propertyName == LeftIconProperty.PropertyName)
                XIcon.Text = LeftIcon;
            else if (propertyName == LeftIconColorProperty.PropertyName)
                XIcon.TextColor = LeftIconColor;
            else if (propertyName == LeftIconOverColorProperty.PropertyName)
                XLabel.TextColor = LeftIconOverColor;
            else if (propertyName == LeftIconFamilyProperty.PropertyName)
                XIcon.FontFamily = LeftIconFamily;
            else if (propertyName == LeftIconSizeProperty.PropertyName)
                XIcon.FontSize = LeftIconSize;
            else if (propertyName == LeftIconOverProperty.PropertyName)
                XLabel.Text = LeftIconOver;
            else if (propertyName == LeftIconOverSizeProperty.PropertyName)
                XLabel.FontSize = LeftIconOverSize;
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing removes every recognizer on the grid, including any added elsewhere,
                // and leaves a single tap recognizer bound to the latest Command. Replacing the
                // command therefore never stacks handlers. A null Command still adds a recognizer,
                // but its taps run nothing.
                GestureRecognizers.Clear();
                GestureRecognizers.Add(new TapGestureRecognizer { Command = Command });
            }
            else if (propertyName == RightCommandProperty.PropertyName)
            {
                // Same replace-not-stack rule as for Command, but scoped to RightLayout.
                // Recognizers on the outer grid are untouched.
                RightLayout.GestureRecognizers.Clear();
                RightLayout.GestureRecognizers.Add(new TapGestureRecognizer { Command = RightCommand });
            }
        }
        #endregion
    }
}
