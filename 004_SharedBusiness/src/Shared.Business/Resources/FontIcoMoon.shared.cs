/*
 * Gives this namespace the core FontIconUserHandUp keys under another name.
 */
namespace Shared.Business.Resources
{
    public class FontIcoMoon : Core.Resources.FontIconUserHandUp
    {
    }
}
