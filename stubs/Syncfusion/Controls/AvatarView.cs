// Stand-in for Syncfusion.XForms.AvatarView (Syncfusion.Core.XForms): avatar settings, no drawing.
using Xamarin.Forms;

namespace Syncfusion.XForms.AvatarView
{
    public enum ContentType
    {
        Default,
        Initials,
        Image,
        AvatarCharacter,
        Custom,
        CustomImage
    }

    /// <summary>
    /// This stub only stores the avatar's bindable properties and draws nothing, so no image,
    /// initials or border appears; Syncfusion's SfAvatarView renders them.
    /// </summary>
    public class SfAvatarView : View
    {
        public static readonly BindableProperty ContentTypeProperty =
            BindableProperty.Create(nameof(ContentType), typeof(ContentType), typeof(SfAvatarView), ContentType.Default);

        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfAvatarView), null);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfAvatarView), Color.Black);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfAvatarView), 1d);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfAvatarView), default(Thickness));

        public ContentType ContentType { get => (ContentType)GetValue(ContentTypeProperty); set => SetValue(ContentTypeProperty, value); }

        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }

        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }

        public Thickness CornerRadius { get => (Thickness)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    }
}
