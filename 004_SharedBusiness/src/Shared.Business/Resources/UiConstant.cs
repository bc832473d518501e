/*
 * Holds the icon code IconGift as a one-character string constant.
 */
namespace Shared.Business.Resources
{
    public static class UiConstant
    {
        public const string IconGift = "\uF06B";
    }
}
