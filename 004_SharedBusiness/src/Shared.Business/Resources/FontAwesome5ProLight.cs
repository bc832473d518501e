namespace Shared.Business.Resources
{
    // The light icons of Font Awesome 5 Pro that the pages name (lock, info, map marker, chevrons): the same code points as FontAwesomeKey.
    public class FontAwesome5ProLight : Core.Resources.FontAwesomeKey
    {
    }
}

namespace Shared.Business.Resources
{
    // The light icon that the QR scanner names for its flashlight.
    public static class FontAwesome5ProLightIcon
    {
        public const string BoltLight = "\uF0E7";
    }
}
