/*
 * A framed badge that shows short text in an inner Label. The bindable Text and FontSize
 * properties are copied into that Label whenever they change. The view also raises its own
 * PropertyChanged event after the base notification, so listeners on either event are told.
 */
using System.ComponentModel;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BadgeView : JFrame, INotifyPropertyChanged
    {
        /// <summary>
        /// Hides the inherited event with new; OnPropertyChanged raises this one as well, right
        /// after the base notification.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public BadgeView()
        {
            // 9 is also the FontSize property's default value.
            FontSize = 9;
            InitializeComponent();
        }

        /// <summary>
        /// TwoWay by default, so a binding that gives no mode also writes changes back to its
        /// source. The default value is an empty string.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string),
            typeof(BadgeView), string.Empty, BindingMode.TwoWay);

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create("FontSize", typeof(double),
            typeof(BadgeView), 9d, BindingMode.TwoWay);

        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            // Copies the new value into the Label from the XAML. The return skips the FontSize
            // check, because a given property name can match only one of them.
            if (propertyName == TextProperty.PropertyName)
            {
                Label.Text = Text;
                return;
            }

            if (propertyName == FontSizeProperty.PropertyName)
            {
                Label.FontSize = FontSize;
                return;
            }

        }
    }
}
