namespace Shared.Core.Constant
{
    public enum ToastDuration
    {
        Short,
        Long
    }
}
