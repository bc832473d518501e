/*
 * Shows a tappable avatar that displays either an image from ImageUrl or a fallback image,
 * switching between two child views created by InitializeComponent. Each bindable property change
 * arrives in OnPropertyChanged, which copies the new value onto one or both children. Values are
 * pushed only on change, so a property left at its default never reaches the children; the Red
 * tint stays unapplied until XTintColor is assigned.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SfAvatarViewCircle : Grid, INotifyPropertyChanged
    {
        /// <summary>
        /// Drives both the width and the height of both children. With no default given it starts
        /// at 0.
        /// </summary>
        public static readonly BindableProperty SizeProperty = BindableProperty.Create(
           propertyName: "Size",
           returnType: typeof(Double),
           declaringType: typeof(SfAvatarViewCircle)
       );

        public static readonly BindableProperty ImageUrlProperty = BindableProperty.Create(
           propertyName: "ImageUrl",
           returnType: typeof(string),
           declaringType: typeof(SfAvatarViewCircle)
       );
        public static readonly BindableProperty ImageDefaultProperty = BindableProperty.Create(
           propertyName: "ImageDefault",
           returnType: typeof(string),
           declaringType: typeof(SfAvatarViewCircle)
       );
        public static readonly BindableProperty XTintColorProperty = BindableProperty.Create(
           propertyName: "XTintColor",
           returnType: typeof(Color),
           declaringType: typeof(SfAvatarViewCircle),
           defaultValue: Color.Red
       );
        public static readonly BindableProperty CommandProperty =
       BindableProperty.Create(
           propertyName: "Command",
           returnType: typeof(ICommand),
           declaringType: typeof(SfAvatarViewCircle)
       );
        public static readonly BindableProperty XCornerRadiusProperty =
       BindableProperty.Create(
           propertyName: "XCornerRadius",
           returnType: typeof(float),
           declaringType: typeof(SfAvatarViewCircle)
       );
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public float XCornerRadius
        {
            get => (float)GetValue(XCornerRadiusProperty);
            set => SetValue(XCornerRadiusProperty, value);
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
        /// Hides the inherited event, so subscribers through this type or the re-declared interface
        /// get this one. OnPropertyChanged raises it right after the base notification.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public SfAvatarViewCircle()
        {
            // Creates SfAvatarView and SfAvatarViewDefault, which OnPropertyChanged writes to.
            InitializeComponent();
        }
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            // Each branch matches one registered property name. Any other name only passes through
            // the base call and the event.
            if (propertyName == SizeProperty.PropertyName)
            {
                SfAvatarView.WidthRequest = Size;
                SfAvatarView.HeightRequest = Size;
                SfAvatarViewDefault.WidthRequest = Size;
                SfAvatarViewDefault.HeightRequest = Size;
            }
            else if (propertyName == ImageUrlProperty.PropertyName)
            {
                // A null or empty URL hides the remote view and shows the fallback, e.g. ImageUrl
                // "" gives SfAvatarView hidden and SfAvatarViewDefault visible. The old
                // ImageSource stays on the hidden view.
                if (string.IsNullOrEmpty(ImageUrl))
                {
                    SfAvatarView.IsVisible = false;
                    SfAvatarViewDefault.IsVisible = true;
                }
                else
                {
                    // The string converts implicitly to an ImageSource.
                    SfAvatarView.ImageSource = ImageUrl;
                    SfAvatarView.IsVisible = true;
                    SfAvatarViewDefault.IsVisible = false;
                }
            }
            else if (propertyName == ImageDefaultProperty.PropertyName)
            {
                SfAvatarViewDefault.ImageSource = ImageDefault;
            }
            else if (propertyName == XTintColorProperty.PropertyName)
            {
                // The tint colours only the fallback's fill and border, and the border width is
                // fixed at 1.
                SfAvatarViewDefault.BackgroundColor = XTintColor;
                SfAvatarViewDefault.BorderColor = XTintColor;
                SfAvatarViewDefault.BorderWidth = 1;
            }
            else if (propertyName == XCornerRadiusProperty.PropertyName)
            {
                // Both children get the same radius, so switching between them keeps the shape.
                SfAvatarView.CornerRadius = XCornerRadius;
                SfAvatarViewDefault.CornerRadius = XCornerRadius;
            }
            else if (propertyName == CommandProperty.PropertyName)
            {
                // Clearing first leaves exactly one tap recognizer, bound to the latest command.
                // It also removes recognizers added elsewhere, and a null Command still adds one
                // with no command.
                GestureRecognizers.Clear();
                GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = Command
                });
            }
        }
    }
   
}
