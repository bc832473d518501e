namespace Shared.Core.Constant
{
    /// <summary>The date and time formats that the app shows.</summary>
    public static class DateFormat
    {
        public const string TimeHhMm = "HH:mm";

        public const string DateFormatDdMMyyyy = "dd/MM/yyyy";
    }
}
