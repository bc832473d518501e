/*
 * A circular image control that lays two child views from its markup, XImage and XImageDefault, in
 * a Grid and drives them entirely from its bindable properties. Each property set goes through
 * OnPropertyChanged, which matches the changed property name and copies the new value onto one or
 * both children. Size, placeholders and tint are pushed the moment they change, while ImageUrl
 * decides which of the two children is visible. Command is turned into a tap recognizer on the
 * whole grid.
 */
using System.ComponentModel;
using System.Windows.Input;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CircleImage : Grid, INotifyPropertyChanged
    {
        /// <summary>
        /// No default is given, so Size starts at 0.0; the children get a size only once Size is
        /// set to another value.
        /// </summary>
        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(double), typeof(CircleImage), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty ImageUrlProperty =
            BindableProperty.Create(nameof(ImageUrl), typeof(string), typeof(CircleImage), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty ImageLoadingProperty =
            BindableProperty.Create(nameof(ImageLoading), typeof(string), typeof(CircleImage), defaultBindingMode: BindingMode.TwoWay);
        public static readonly BindableProperty ImageDefaultProperty =
            BindableProperty.Create(nameof(ImageDefault), typeof(string), typeof(CircleImage), defaultBindingMode: BindingMode.TwoWay);
        /// <summary>
        /// The Transparent default never reaches XImageDefault by itself, because the tint is
        /// copied only when the value changes.
        /// </summary>
        public static readonly BindableProperty XTintColorProperty =
            BindableProperty.Create(nameof(XTintColor), typeof(Color), typeof(CircleImage), Color.Transparent, BindingMode.TwoWay);
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(CircleImage), defaultBindingMode: BindingMode.TwoWay);
        
        public CircleImage()
        {
            InitializeComponent();
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
        public double Size
        {
            get => (double)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }
        public string ImageUrl
        {
            get => (string)GetValue(ImageUrlProperty);
            set => SetValue(ImageUrlProperty, value);
        }
        public string ImageLoading
        {
            get => (string)GetValue(ImageLoadingProperty);
            set => SetValue(ImageLoadingProperty, value);
        }
        public string ImageDefault
        {
            get => (string)GetValue(ImageDefaultProperty);
            set => SetValue(ImageDefaultProperty, value);
        }
        public Color XTintColor
        {
            get => (Color)GetValue(XTintColorProperty);
            set => SetValue(XTintColorProperty, value);
        }
        /// <summary>
        /// Hides the inherited event, so subscribers typed as CircleImage or INotifyPropertyChanged
        /// are notified here; the base notification still runs first.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        protected override void OnPropertyChanged(string propertyName = default)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Setting Size to 48 makes both children 48 by 48, which keeps the fallback and the
            // loaded image the same square.
            if (propertyName == SizeProperty.PropertyName)
            {
                XImage.WidthRequest = Size;
                XImage.HeightRequest = Size;
                XImageDefault.WidthRequest = Size;
                XImageDefault.HeightRequest = Size;
            }
            else if (propertyName == ImageUrlProperty.PropertyName)
            {
                // A null or empty URL shows the fallback view instead of XImage.
                if (string.IsNullOrEmpty(ImageUrl))
                {
                    XImageDefault.IsVisible = true;
                    XImage.IsVisible = false;
                }
                else
                {
                    XImage.Source = ImageUrl;
                    XImageDefault.IsVisible = false;
                    XImage.IsVisible = true;
                }
            }
            else if (propertyName == ImageDefaultProperty.PropertyName)
            {
                // ImageDefault serves as XImage's error placeholder and as the fallback view's
                // source, so a failed load and a missing URL look the same.
                XImage.ErrorPlaceholder = ImageDefault;
                XImageDefault.Source = ImageDefault;
            }
            else if (propertyName == XTintColorProperty.PropertyName)
                XImageDefault.TintColor = XTintColor;
            else if (propertyName == ImageLoadingProperty.PropertyName)
            {
                XImage.LoadingPlaceholder = ImageLoading;
                XImageDefault.LoadingPlaceholder = ImageLoading;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing first means a later Command value replaces the old tap recognizer
                // rather than adding a second one.
                GestureRecognizers.Clear();
                GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = Command
                });
            }
        }
    }
}
