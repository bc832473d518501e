namespace Shared.Business.PartnerComponents.CalviRio.Account
{
    internal static class AccountStringExtender
    {
        public static string Formats(this string format, params object[] args) => Core.Extender.StringExtender.Formats(format, args);
    }
}
