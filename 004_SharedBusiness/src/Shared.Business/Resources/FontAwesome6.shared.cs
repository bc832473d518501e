/*
 * Gives this namespace the core FontAwesome 6 keys without adding members.
 */
namespace Shared.Business.Resources
{
    public class FontAwesome6 : Core.Resources.FontAwesomeKey6
    {
    }
}
