/*
 * Gives this namespace the core font family names without adding anything.
 */
namespace Shared.Business.Resources
{
    public class FontFamily : Core.Resources.FontFamilyCore
    {
    }
}
