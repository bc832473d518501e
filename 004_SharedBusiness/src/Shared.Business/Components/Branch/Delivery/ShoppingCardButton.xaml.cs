/*
 * Displays an icon glyph with a numeric badge inside a frame, with both driven by bindable
 * properties. Each property setter stores its value through SetValue. OnPropertyChanged then
 * copies that value onto the XAML-named children: IconName gets the icon properties and
 * BadgeViewNotifyGrid gets the badge. UpdateBadgeViewNotify turns BadgeNumber into the badge's
 * visibility and text.
 */
using Shared.Business.Resources;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShoppingCardButton : Shared.Core.Widget.JFrame, INotifyPropertyChanged
    {
        /// <summary>
        /// All five properties default to TwoWay binding. Their defaults are empty text and font
        /// family, a grey colour, size 22 and badge 0. Defaults do not pass through
        /// OnPropertyChanged, so IconName keeps its XAML values until a property is actually set.
        /// </summary>
        public static readonly BindableProperty IconTextProperty =
            BindableProperty.Create(nameof(IconText), typeof(string), typeof(ShoppingCardButton), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty IconColorProperty =
            BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(ShoppingCardButton), Color.FromHex("#7A8793"), BindingMode.TwoWay);

        public static readonly BindableProperty IconFontFamilyProperty =
            BindableProperty.Create(nameof(IconFontFamily), typeof(string), typeof(ShoppingCardButton), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty IconSizeProperty =
            BindableProperty.Create(nameof(IconSize), typeof(double), typeof(ShoppingCardButton), 22.0d, BindingMode.TwoWay);

        public static readonly BindableProperty BadgeNumberProperty =
            BindableProperty.Create(nameof(BadgeNumber), typeof(int), typeof(ShoppingCardButton), 0, BindingMode.TwoWay);

        public event PropertyChangedEventHandler PropertyChanged;

        public ShoppingCardButton()
        {
            InitializeComponent();
            // InitializeComponent has to run first because it creates BadgeViewNotifyGrid. With
            // the default BadgeNumber of 0, this call starts the badge hidden.
            UpdateBadgeViewNotify();
        }

        private void UpdateBadgeViewNotify()
        {
            // Zero or a negative count, for example -3, clears the text and hides the badge.
            if(BadgeNumber <= 0) { BadgeViewNotifyGrid.Text = string.Empty; BadgeViewNotifyGrid.IsVisible = false; return; }

            BadgeViewNotifyGrid.IsVisible = true;

            // Counts above 99 show "..." in place of the digits, so 150 displays "..." while 99
            // displays "99".
            if(BadgeNumber > 99) { BadgeViewNotifyGrid.Text = "..."; return; }
            BadgeViewNotifyGrid.Text = BadgeNumber.ToString();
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

        public int BadgeNumber
        {
            get => (int)GetValue(BadgeNumberProperty);
            set => SetValue(BadgeNumberProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Every property name, including ones this control does not handle, is forwarded to
            // subscribers of this class's own PropertyChanged event.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            // Each branch returns after its match, so one change updates at most one child. Names
            // that match no branch change nothing on the children.
            if (propertyName == BadgeNumberProperty.PropertyName) { UpdateBadgeViewNotify(); return; }

            if (propertyName == IconTextProperty.PropertyName){ IconName.Text = IconText; return; }

            if (propertyName == IconColorProperty.PropertyName) { IconName.TextColor = IconColor; return; }

            if (propertyName == IconFontFamilyProperty.PropertyName) { IconName.FontFamily = IconFontFamily; return; }

            if (propertyName == IconSizeProperty.PropertyName) { IconName.FontSize = IconSize; return; }                       
        }
    }
}
