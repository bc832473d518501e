/*
 * Resolves localized text by key. Each lookup method reads the shared Dictionary and hands an
 * AnyLanguage entry to StringResourceUtils.GetAnyLanguageString; any other entry is returned as
 * is, and a missing key falls back to values the caller supplies.
 */
using System.Collections.Generic;
using Shared.Core.Language;

namespace Shared.Core.Resources {
    public partial class Strings : ResValue {
        protected static string GetLanguageString(string keyName, params string[] list) {
            if (Dictionary.TryGetValue(keyName, out var obj)) {
                var anyLanguage = obj as AnyLanguage<string>;
                return anyLanguage != null
                    ? StringResourceUtils.GetAnyLanguageString(anyLanguage)
                    : obj.ToString();
            }

            // A missing key hands the caller's params values to GetDefaultStrings.
            return StringResourceUtils.GetDefaultStrings(list);
        }

        protected static string GetMultiLanguageString(string keyName, string multi) {
            if (Dictionary.TryGetValue(keyName, out var obj)) {
                var anyLanguage = obj as AnyLanguage<string>;
                return anyLanguage != null
                    ? StringResourceUtils.GetAnyLanguageString(anyLanguage)
                    : obj.ToString();
            }

            // On a missing key, multi is returned unchanged.
            return multi;
        }

        protected static T GetLanguageStrings<T>(string keyName, params T[] list) {
            if (Dictionary.TryGetValue(keyName, out var obj)) {
                var anyLanguage = obj as AnyLanguage<T>;
                // A stored entry that is neither AnyLanguage<T> nor T makes the cast throw
                // InvalidCastException.
                return anyLanguage != null
                    ? StringResourceUtils.GetAnyLanguageString(anyLanguage)
                    : (T)obj;
            }

            return StringResourceUtils.GetDefaultStrings(list);
        }

        /// <summary>
        /// Omitted zh, ja and ko arrive as default(T), which is null when T is string.
        /// </summary>
        public static T GetDefaultString<T>(T vn, T en, T zh = default, T ja = default, T ko = default) {
            return StringResourceUtils.GetDefaultStrings(vn, en, zh, ja, ko);
        }
    }
}
