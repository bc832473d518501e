/*
 * Wraps a XAML-defined grid as a reusable address row: a left icon, a text value shown either as
 * an editable view (XValue) or a read-only label (XLabel), and an optional tappable right icon.
 * Callers set bindable properties, and the OnPropertyChanged override copies each changed value
 * onto the named child views. Taps go out through Command and RightCommand. Typed text goes out
 * through TextChangeCommand. IsEdit picks which of the two text views is shown.
 */
using System.ComponentModel;
using System.Windows.Input;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form.OldUi
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddressLayoutOldUi : Grid
    {

        /// <summary>
        /// Left icon and main text settings. None of these properties has its own change callback,
        /// so a value reaches the child views only through the OnPropertyChanged override below.
        /// IconSize defaults to 50.
        /// </summary>
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create("IconName",
            typeof(string),
            typeof(AddressLayoutOldUi), string.Empty, propertyChanged: null);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create("IconColor",
            typeof(Color),
            typeof(AddressLayoutOldUi), Color.Black, propertyChanged: null);
        public static readonly BindableProperty IconFontFamilyProperty = BindableProperty.Create("IconFontFamily",
            typeof(string),
            typeof(AddressLayoutOldUi), null, propertyChanged: null);
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create("IconSize",
            typeof(double),
            typeof(AddressLayoutOldUi), 50.0, propertyChanged: null);
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text",
            typeof(string),
            typeof(AddressLayoutOldUi), string.Empty, propertyChanged: null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor",
            typeof(Color),
            typeof(AddressLayoutOldUi), Color.Black, propertyChanged: null);

        /// <summary>
        /// Right-hand icon settings. IsVisibleRight defaults to true here, but the constructor sets
        /// it to false, so a new control starts with the right label hidden.
        /// </summary>
        public static readonly BindableProperty RightIconProperty = BindableProperty.Create("RightIcon",
            typeof(string),
            typeof(AddressLayoutOldUi), null, propertyChanged: null);
        public static readonly BindableProperty RightIconColorProperty = BindableProperty.Create("RightIconColor",
            typeof(Color),
            typeof(AddressLayoutOldUi), Color.Red, propertyChanged: null);
        public static readonly BindableProperty RightIconFamilyProperty = BindableProperty.Create("RightIconFamily",
            typeof(string),
            typeof(AddressLayoutOldUi), null, propertyChanged: null);
        public static readonly BindableProperty IsVisibleRightProperty = BindableProperty.Create("IsVisibleRight",
            typeof(bool),
            typeof(AddressLayoutOldUi), true, propertyChanged: null);
        public static readonly BindableProperty RightCommandProperty = BindableProperty.Create("RightCommand",
            typeof(ICommand),
            typeof(AddressLayoutOldUi), null, propertyChanged: null);




        /// <summary>
        /// Command handles taps on either text view. TextChangeCommand receives typed text. IsEdit
        /// chooses between the editable view and the read-only view.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command",
            typeof(ICommand),
            typeof(AddressLayoutOldUi), null, propertyChanged: null);
        public static readonly BindableProperty TextChangeCommandProperty = BindableProperty.Create("TextChangeCommand",
            typeof(ICommand),
            typeof(AddressLayoutOldUi), null, propertyChanged: null);
        public static readonly BindableProperty IsEditProperty = BindableProperty.Create("IsEdit",
            typeof(bool),
            typeof(AddressLayoutOldUi), true, propertyChanged: null);


        /// <summary>
        /// This event is separate from the bindable-property notifications and is raised only
        /// through HandlePropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The assignments follow InitializeComponent because OnPropertyChanged writes to the named
        /// children, and those exist only after the markup has loaded. The chained assignment gives
        /// both icons the same font family.
        /// </summary>
        public AddressLayoutOldUi()
        {
            InitializeComponent();
            RightIconFamily =  IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
            // The value differs from the default true, so the change is pushed to XRightLable.
            // Setting RightIcon alone therefore does not make the right label visible.
            IsVisibleRight = false;
        }

        /// <summary>
        /// Each property below is a plain wrapper over GetValue and SetValue. A SetValue that
        /// actually changes the stored value leads into OnPropertyChanged.
        /// </summary>
        public string IconName
        {
            get => (string)GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        public bool IsEdit
        {
            get => (bool)GetValue(IsEditProperty);
            set => SetValue(IsEditProperty, value);
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
        }
        public string IconFontFamily
        {
            get => (string)GetValue(IconFontFamilyProperty);
            set => SetValue(IconFontFamilyProperty, value);
        }
        public double IconSize
        {
            get => (double)GetValue(IconSizeProperty);
            set => SetValue(IconSizeProperty, value);
        }




        public string RightIconFamily
        {
            get => (string)GetValue(RightIconFamilyProperty);
            set => SetValue(RightIconFamilyProperty, value);
        }

        public string RightIcon
        {
            get => (string)GetValue(RightIconProperty);
            set => SetValue(RightIconProperty, value);
        }

        public Color RightIconColor
        {
            get => (Color)GetValue(RightIconColorProperty);
            set => SetValue(RightIconColorProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }
        public bool IsVisibleRight
        {
            get => (bool)GetValue(IsVisibleRightProperty);
            set => SetValue(IsVisibleRightProperty, value);
        }
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
        public ICommand TextChangeCommand
        {
            get => (ICommand)GetValue(TextChangeCommandProperty);
            set => SetValue(TextChangeCommandProperty, value);
        }
        public ICommand RightCommand
        {
            get => (ICommand)GetValue(RightCommandProperty);
            set => SetValue(RightCommandProperty, value);
        }


        /// <summary>
        /// Raises this class's own PropertyChanged event with the given name. The null-conditional
        /// call does nothing when there are no subscribers.
        /// </summary>
        private void HandlePropertyChanged(string prop)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
        /// <summary>
        /// Picks a branch by property name and copies the new value onto the matching child view.
        /// Names with no branch get only the base handling. Values left at their defaults never
        /// pass through here, so while IsEdit stays true, XValue and XLabel keep whatever
        /// visibility the markup gives them.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Text feeds both views, so switching IsEdit shows the same value.
            if (propertyName == TextProperty.PropertyName)
            {
                XValue.Text = Text;
                XLabel.Text = Text;
            }
            else if (propertyName == TextColorProperty.PropertyName)
            {
                // Only XValue takes TextColor; XLabel keeps its own color.
                XValue.TextColor = TextColor;
            }

            else if (propertyName == RightIconProperty.PropertyName)
            {
                XRightLable.Text = RightIcon;
            }



            else if (propertyName == RightIconFamilyProperty.PropertyName)
            {
                XRightLable.FontFamily = RightIconFamily;
            }
            else if (propertyName == RightIconColorProperty.PropertyName)
            {
                XRightLable.TextColor = RightIconColor;
            }
            else if (propertyName == IsVisibleRightProperty.PropertyName)
            {
                XRightLable.IsVisible = IsVisibleRight;
            }


            else if (propertyName == IconNameProperty.PropertyName)
            {
                XIcon.TextIcon = IconName;
            }
            else if (propertyName == IconColorProperty.PropertyName)
            {
                XIcon.TextColor = IconColor;
            }
            else if (propertyName == IconFontFamilyProperty.PropertyName)
            {
                XIcon.FontFamily = IconFontFamily;
            }
            else if (propertyName == IconSizeProperty.PropertyName)
            {
                XIcon.FontSize = IconSize;
            }

            else if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing first keeps exactly one tap recognizer per view when Command is
                // replaced. Setting Command to null still leaves a recognizer, just one with no
                // command.
                XValue.GestureRecognizers.Clear();
                XValue.GestureRecognizers.Add(
                    new TapGestureRecognizer()
                    {
                        Command = Command
                    }
                    );

                XLabel.GestureRecognizers.Clear();
                XLabel.GestureRecognizers.Add(
                    new TapGestureRecognizer()
                    {
                        Command = Command
                    }
                );
            }


            else if (propertyName == RightCommandProperty.PropertyName)
            {
                // The recognizer sits on RightLayout rather than on XRightLable, so a tap anywhere
                // in that area runs RightCommand.
                RightLayout.GestureRecognizers.Clear();
                RightLayout.GestureRecognizers.Add(
                    new TapGestureRecognizer()
                    {
                        Command = RightCommand
                    }
                    );
            }



            else if (propertyName == IsEditProperty.PropertyName)
            {
                // When IsEdit is false, the read-only XLabel is shown; when true, XValue is shown.
                // After each change exactly one of the two is visible.
                if(!IsEdit)
                {
                    XValue.IsVisible = false;
                    XLabel.IsVisible = true;
                }
                else
                {
                    XValue.IsVisible = true;
                    XLabel.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Passes the new text as the command parameter. Text itself is not updated here, so typing
        /// does not change the Text property through this handler.
        /// </summary>
        private void XValue_OnTextChanged(object sender,TextChangedEventArgs e)
        {
            TextChangeCommand?.Execute(e.NewTextValue);
        }

        /// <summary>
        /// Clearing the text and restoring it raises the text-changed handler twice. For example,
        /// with "12 Main St" in the view, TextChangeCommand first receives "" and then "12 Main
        /// St". After that, XValue asks for focus again.
        /// </summary>
        private void XValue_OnFocused(object sender, FocusEventArgs e)
        {
            var newsss = XValue.Text;
            XValue.Text = "";
            XValue.Text = newsss;
            XValue.Focus();
        }
    }
}
