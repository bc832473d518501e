using Shared.Core.Resources;

namespace Shared.Core.Widget
{
    /// <summary>Glyphs of the FontAwesome 5 Solid font, by their icon names, that pages' XAML shows in a JIcon.</summary>
    public static class FontAwesome5SolidIcons
    {
        public const string ExclamationTriangle = FontAwesomeKey.ExclamationTriangle;

        public const string ShareAlt = FontAwesomeKey.Share;
    }
}
