/*
 * How long a toast stays shown; the uppercase members are aliases, so SHORT equals Short.
 */
namespace Shared.Core.Constant
{
    public enum ToastDuration
    {
        Short,
        Long,
        Less,
        Normal,
        Medium,
        SlightlyLong,
        ExtraLong,
        Second2,
        SHORT = Short,
        LONG = Long,
        S2000 = Second2
    }
}
