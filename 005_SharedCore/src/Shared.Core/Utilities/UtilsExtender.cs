using Shared.Core.Language;
using Shared.Core.Resources;

namespace Shared.Core.Utilities
{
    /// <summary>The Utils formats called on their value.</summary>
    public static class UtilsExtender
    {
        public static string FormatMoney(this double number) => Utils.FormatMoney(number);

        public static string FormatVndMoney(this int number) => Utils.FormatVndMoney(number);

        public static string FormatMoneyByThousand(this int money) => Utils.FormatMoneyByThousand(money);

        public static double ParseMoney(this string data) => Utils.ParseMoney(data);

        public static string ConvertDistanceToString(this int distance) => Utils.ConvertDistanceToString(distance);

        /// <summary>A distance in metres as "850 m" or "1.2 km".</summary>
        public static string FormatDistance(this float distance) => Utils.ConvertDistanceToString((double)distance);

        public static string ConvertLongToDatetime(this long seconds) => Utils.ConvertLongToDatetime(seconds);

        public static bool IsOrigin(this float lat, float lng) => Utils.IsOrigin(lat, lng);

        public static bool IsValidImagePath(this string url) => Utils.IsValidImagePath(url);

        /// <summary>A message of the server for the user: a string key is given in the app's language, and [AppName] is filled in.</summary>
        public static string GetServerString(this string message)
        {
            var text = string.IsNullOrWhiteSpace(message) || message.Contains(" ") ? null : message.Trim().GetStringByKey();
            return (text ?? message ?? string.Empty).GetResourceReplace();
        }
    }
}
