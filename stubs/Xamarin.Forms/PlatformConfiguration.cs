// Stand-in for Xamarin.Forms: platform-specific configuration; values are kept, nothing is drawn.
using Xamarin.Forms.PlatformConfiguration;

namespace Xamarin.Forms
{
    public interface IConfigPlatform
    {
    }

    public interface IPlatformElementConfiguration<out TPlatform, out TElement> where TPlatform : IConfigPlatform where TElement : Element
    {
        TElement Element { get; }
    }

    sealed class PlatformElementConfiguration<TPlatform, TElement> : IPlatformElementConfiguration<TPlatform, TElement>
        where TPlatform : IConfigPlatform where TElement : Element
    {
        public PlatformElementConfiguration(TElement element)
        {
            Element = element;
        }

        public TElement Element { get; }
    }

    public partial class Page
    {
        public IPlatformElementConfiguration<T, Page> On<T>() where T : IConfigPlatform => new PlatformElementConfiguration<T, Page>(this);
    }
}

namespace Xamarin.Forms.PlatformConfiguration
{
    public sealed class iOS : IConfigPlatform
    {
    }

    public sealed class Android : IConfigPlatform
    {
    }
}

namespace Xamarin.Forms.PlatformConfiguration.iOSSpecific
{
    using FormsElement = Xamarin.Forms.Page;

    public static class Page
    {
        public static readonly BindableProperty UseSafeAreaProperty = BindableProperty.Create("UseSafeArea", typeof(bool), typeof(Page), false);

        public static void SetUseSafeArea(BindableObject element, bool value) => element.SetValue(UseSafeAreaProperty, value);

        public static IPlatformElementConfiguration<iOS, FormsElement> SetUseSafeArea(this IPlatformElementConfiguration<iOS, FormsElement> config, bool value)
        {
            SetUseSafeArea(config.Element, value);
            return config;
        }

        public static readonly BindableProperty ModalPresentationStyleProperty =
            BindableProperty.Create("ModalPresentationStyle", typeof(UIModalPresentationStyle), typeof(Page), UIModalPresentationStyle.FullScreen);
    }

    public enum UIModalPresentationStyle
    {
        FullScreen,
        FormSheet,
        Automatic,
        OverFullScreen,
        PageSheet
    }
}
