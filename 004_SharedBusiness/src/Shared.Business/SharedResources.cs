/*
 * Declares Strings, Colors and Images in this namespace; Strings adds ShowMore, looked up by its
 * own name with two language texts.
 */
namespace Shared.Business
{
    public class Strings : Resources.Strings
    {
        public static string ShowMore => GetLanguageString(nameof(ShowMore), "Xem thêm", "Show more");
    }

    public class Colors : Resources.Colors
    {
    }

    public class Images : Resources.Images
    {
    }
}
