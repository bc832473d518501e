/*
 * Fixes one LanguageCulture instance per supported language, each pairing a LanguageNumber with a
 * culture name, and maps a number or a CultureInfo to one of them. AnyLanguage<T> holds one value
 * for each language.
 */
using System.Globalization;

namespace Shared.Core.Language
{
    /// <summary>Index of a language in the per-language string lists (Vi, En, Zh, Ja, Ko).</summary>
    public enum LanguageNumber
    {
        /// <summary>
        /// Unknown has no culture of its own; CreateInstance maps it to Vi.
        /// </summary>
        Unknown = -1,
        Vn = 0,
        En = 1,
        Zh = 2,
        Ja = 3,
        Ko = 4
    }

    public class LanguageCulture
    {
        public static readonly LanguageCulture Vi = new LanguageCulture(LanguageNumber.Vn, "vi-VN");
        public static readonly LanguageCulture En = new LanguageCulture(LanguageNumber.En, "en-US");
        public static readonly LanguageCulture Zh = new LanguageCulture(LanguageNumber.Zh, "zh-CN");
        public static readonly LanguageCulture Ja = new LanguageCulture(LanguageNumber.Ja, "ja-JP");
        public static readonly LanguageCulture Ko = new LanguageCulture(LanguageNumber.Ko, "ko-KR");

        /// <summary>
        /// Private, so the five static fields are the only instances, and cultures can be compared
        /// by reference.
        /// </summary>
        private LanguageCulture(LanguageNumber number, string name)
        {
            Number = number;
            Name = name;
        }

        public LanguageNumber Number { get; }

        public string Name { get; }

        /// <summary>
        /// The first two letters of the name, so "zh-CN" gives "zh".
        /// </summary>
        public string Code => Name.Substring(0, 2);

        /// <summary>
        /// A new CultureInfo is built on every read.
        /// </summary>
        public CultureInfo CultureInfo => new CultureInfo(Name);

        public static LanguageCulture CreateInstance(LanguageNumber number)
        {
            switch (number)
            {
                case LanguageNumber.En: return En;
                case LanguageNumber.Zh: return Zh;
                case LanguageNumber.Ja: return Ja;
                case LanguageNumber.Ko: return Ko;
                // Every number not listed, Unknown and Vn included, gives Vi.
                default: return Vi;
            }
        }

        public static LanguageCulture CreateInstance(CultureInfo culture)
        {
            switch (culture?.TwoLetterISOLanguageName)
            {
                case "vi": return Vi;
                case "zh": return Zh;
                case "ja": return Ja;
                case "ko": return Ko;
                // A null culture or an unlisted language such as "fr" gives En, unlike the number
                // overload, which falls back to Vi.
                default: return En;
            }
        }

        public override string ToString() => Name;
    }

    public class AnyLanguage<T>
    {
        public T Vi { get; set; }

        public T En { get; set; }

        public T Zh { get; set; }

        public T Ja { get; set; }

        public T Ko { get; set; }
    }
}
