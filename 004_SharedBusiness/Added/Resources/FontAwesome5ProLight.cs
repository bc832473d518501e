namespace Shared.Business.Resources
{
    // The light icons of Font Awesome 5 Pro that the pages name (lock, info, map marker, chevrons): the same code points as FontAwesomeKey.
    public class FontAwesome5ProLight : Core.Resources.FontAwesomeKey
    {
    }
}
