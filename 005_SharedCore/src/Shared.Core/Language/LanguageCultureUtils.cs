/*
 * Resolves localised text. An enum member names its key through LanguageKeyAttribute.
 * GetStringByKey looks that key up as a static string property of Strings, and otherwise in
 * ResValue. JoinStringByKey collects a key's text in every language by setting
 * CoreStore.Current.Language to each in turn. SetCurrentUiCulture applies the stored language as
 * the UI culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Shared.Core.Resources;

namespace Shared.Core.Language
{
    /// <summary>Names on an enum member the key of its text in <see cref="Strings"/>.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class LanguageKeyAttribute : Attribute
    {
        public LanguageKeyAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }

    public static class LanguageCultureUtils
    {
        /// <summary>
        /// With no stored language the number is Vn, so IsVi is then true.
        /// </summary>
        public static LanguageNumber LanguageNumber => CoreStore.Current.Language?.Number ?? LanguageNumber.Vn;

        public static bool IsVi => LanguageNumber == LanguageNumber.Vn;

        public static void SetCurrentUiCulture()
        {
            var culture = CoreStore.Current.Language?.CultureInfo;
            if (culture == null)
            {
                // With no stored language the UI culture is left as it is.
                return;
            }

            CultureInfo.CurrentUICulture = culture;
            // Also sets the default for threads created later, which the current-thread setting
            // alone would not reach.
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        public static string GetLanguageKeyAttribute(Enum value)
        {
            // Looks up the public field named like the value. A null value, a combined flags value
            // with no field of that name, or a member without the attribute gives null.
            return value?.GetType().GetField(value.ToString())?.GetCustomAttribute<LanguageKeyAttribute>()?.Key;
        }

        public static string GetLanguageKeyAttribute<T>(this T value) where T : Enum
        {
            return GetLanguageKeyAttribute((Enum)value);
        }

        /// <summary>The text of a <see cref="Strings"/> property named key, or null.</summary>
        public static string GetStringByKey(this string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return null;
            }

            var property = typeof(Strings).GetProperty(key, BindingFlags.Public | BindingFlags.Static);
            if (property != null && property.PropertyType == typeof(string))
            {
                try
                {
                    return (string)property.GetValue(null);
                }
                catch (Exception)
                {
                    // If the getter throws, the key itself stands in as the text.
                    return key;
                }
            }

            // Keys that are not string properties of Strings fall back to ResValue; the result is
            // null when that finds nothing.
            return ResValue.Get<object>(key, null)?.ToString();
        }

        /// <summary>The text of the key in every language, joined by '|', for matching a text whatever its language.</summary>
        public static string JoinStringByKey(string key)
        {
            var current = CoreStore.Current.Language;
            try
            {
                return string.Join("|", new[] { LanguageCulture.Vi, LanguageCulture.En, LanguageCulture.Zh, LanguageCulture.Ja, LanguageCulture.Ko }
                    .Select(l =>
                    {
                        // Select is lazy, so the language is switched while string.Join
                        // enumerates, which happens inside the try.
                        CoreStore.Current.Language = l;
                        return GetStringByKey(key);
                    })
                    .Where(s => !string.IsNullOrWhiteSpace(s))
                    .Distinct());
            }
            finally
            {
                // The finally block restores the caller's language even if a lookup throws. Texts
                // that repeat across languages appear once, because Distinct drops them.
                CoreStore.Current.Language = current;
            }
        }
    }
}
