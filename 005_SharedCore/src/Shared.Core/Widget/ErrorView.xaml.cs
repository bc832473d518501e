/*
 * Shows an error panel with an icon, a description and a button command, held as bindable
 * properties on a Grid and copied into the XAML-defined XImage, XLabel and XButton. Each set goes
 * through SetValue, which calls OnPropertyChanged when the value differs; the override pushes the
 * new value into the matching child control and re-raises the change through this class's own
 * PropertyChanged event.
 */
using System.ComponentModel;
using System.Windows.Input;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorView : Grid, INotifyPropertyChanged
    {
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create(
            propertyName: "IconName",
            returnType: typeof(string),
            declaringType: typeof(ErrorView),
            defaultValue: string.Empty);

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
            propertyName: "Description",
            returnType: typeof(string),
            declaringType: typeof(ErrorView),
            defaultValue: string.Empty);

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(ICommand),
            declaringType: typeof(ErrorView),
            defaultValue: null);

        /// <summary>
        /// Hides the inherited event; because the class lists INotifyPropertyChanged itself,
        /// interface subscribers get this event, which OnPropertyChanged raises after the base one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public ErrorView() : this(Images.IcError, Strings.ErrorViewDescription)
        {

        }

        /// <summary>
        /// Null, empty or whitespace arguments fall back to the defaults, so new ErrorView(" ",
        /// null) shows Images.IcError with Strings.ErrorViewDescription.
        /// </summary>
        public ErrorView(string iconName = null, string des = null)
        {
            // Must run before the property assignments below, because those changes are copied
            // into XLabel and XImage, which stay null until InitializeComponent assigns them.
            InitializeComponent();

            IconName = string.IsNullOrWhiteSpace(iconName) ? Images.IcError : iconName;
            Description = string.IsNullOrWhiteSpace(des) ? Strings.ErrorViewDescription : des;

            BackgroundColor = Color.Gainsboro;
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public string IconName
        {
            get { return (string)GetValue(IconNameProperty); }
            set { SetValue(IconNameProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            if (propertyName == DescriptionProperty.PropertyName)
            {
                // Property changes raised before InitializeComponent find the child controls null
                // and are skipped rather than copied.
                if (XLabel != null)
                {
                    XLabel.Text = Description;
                }
            } else if (propertyName == CommandProperty.PropertyName)
            {
                if (XButton != null)
                {
                    XButton.Command = Command;
                }
            } else if (propertyName == IconNameProperty.PropertyName)
            {
                if (XImage != null)
                {
                    XImage.Source = IconName;
                }
            }

        }
    }
}
