/*
 * A Grid-based placeholder view that shows an icon and a description, both held as bindable string
 * properties. The constructors fill blank arguments with resource defaults. The OnPropertyChanged
 * override copies each new value into the XAML children XLabel and XImage, and raises the
 * PropertyChanged event declared here.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Core.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoResult : Grid, INotifyPropertyChanged
    {
        public static readonly BindableProperty IconNameProperty = BindableProperty.Create("IconName", typeof(string), typeof(NoResult), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create("Description", typeof(string), typeof(NoResult), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Passes the resource defaults explicitly; the other constructor would substitute the same
        /// values for nulls anyway.
        /// </summary>
        public NoResult() : this(Core.Resources.Images.IcNoResult, Core.Resources.Strings.NoResult)
        {
        }

        public NoResult(string iconName = null, string des = null)
        {
            // Runs before the assignments so the named children exist when OnPropertyChanged
            // copies values into them.
            InitializeComponent();

            // Null, empty or whitespace input falls back to the resource default.
            IconName = string.IsNullOrWhiteSpace(iconName) ? Core.Resources.Images.IcNoResult : iconName;
            Description = string.IsNullOrWhiteSpace(des) ? Core.Resources.Strings.NoResult : des;
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public string IconName
        {
            get => (string)GetValue(IconNameProperty);
            set => SetValue(IconNameProperty, value);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (propertyName == DescriptionProperty.PropertyName)
            {
                // Skips the copy if the change arrives before the child exists.
                if (XLabel != null)
                {
                    XLabel.Text = Description;
                }
            }
            else if (propertyName == IconNameProperty.PropertyName)
            {
                if (XImage != null)
                {
                    XImage.Source = IconName;
                }
            }
        }
    }
}
