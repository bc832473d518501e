/*
 * Fills the app-name placeholder into resource text and picks one localized value from
 * per-language candidates. The pickers index the candidates by the current language number cast to
 * int, falling back to the second entry when that index is past the end or its value is missing;
 * the AnyLanguage helpers pass candidates in Vi, En, Zh, Ja, Ko order.
 */
using Shared.Core.Language;

namespace Shared.Core.Resources
{
    public static class StringResourceUtils
    {
        public const string AppNameKey = "[AppName]";
        public const string AppNameStartKey = "[";
        
        private static string AppName => CoreStore.Current.AppName;

        public static string GetResourceReplace(this string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return text;
            // A text with "[" but no "[AppName]", such as "[x] Go", passes through Replace
            // unchanged.
            if (text.IndexOf(AppNameStartKey, System.StringComparison.Ordinal) != -1) return text.Replace(AppNameKey, AppName);
            return text;
        }
        
        public static string ReplaceAppName(this string text)
        {
            return GetResourceReplace(text);
        }

        public static T GetDefaultStrings<T>(params T[] list)
        {
            if (list == null || list.Length == 0) return default;
            // The enum's integer value is the position in the candidate list.
            int index = (int)LanguageCultureUtils.LanguageNumber;
            if (index >= list.Length)
            {
                return list[1];
            }

            var value = list[index];
            if (value == null) return list[1];
            return value;
        }

        public static string GetDefaultStrings(params string[] list)
        {
            return GetDefaultStrings(LanguageCultureUtils.LanguageNumber, list);
        }

        public static string GetDefaultStrings(LanguageNumber index, params string[] list)
        {
            if (list == null || list.Length == 0) return null;
            int i = (int)index;
            if (i >= list.Length)
            {
                return list[1];
            }

            var value = list[i];
            // Unlike the generic overload, a blank or whitespace-only entry also counts as
            // missing.
            if (string.IsNullOrWhiteSpace(value)) return list[1];
            return value;
        }

        public static T GetAnyLanguageString<T>(AnyLanguage<T> language)
        {
            // This order has to match the LanguageNumber integer values, or each language gets
            // another language's text.
            return GetDefaultStrings(language.Vi, language.En, language.Zh, language.Ja, language.Ko);
        }

        public static string GetAnyLanguageString(AnyLanguage<string> language)
        {
            return GetAnyLanguageString<string>(language);
        }
    }
}
