/*
 * Builds the list of languages the app offers and tracks which one is in use. Languages creates
 * fresh Language objects on each read, keeps Vietnamese plus any language enabled in the language
 * config, and marks active the one whose number matches SessionStore.LanguageCulture. InitLanguage
 * sets that session culture at startup from the saved preference or the device culture.
 * LanguageViewModel wraps one Language for a list row.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.Language;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.StoragePreference;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Languages
{
    public static class LanguageManager
    {
        public static IEnumerable<Language> Languages
        {
            get
            {
                var languageConfig = ConfigParam.GetLanguageConfig();
                var languages = new List<Language>
                {
                    new Language
                    {
                        // Vietnamese is always enabled and starts active, so it survives the
                        // filter and stays active when no session culture is set.
                        Flag = Images.IcSettingFlagVn,
                        Native = Strings.LanguageViLabel,
                        LocaleLanguage = LanguageCulture.Vi,
                        Translate = Strings.LanguageViLabelBy,
                        Enable = true,
                        IsActive = true
                    },
                    new Language
                    {
                        Flag = Images.IcSettingFlagEn,
                        Native = Strings.LanguageEnLabel,
                        LocaleLanguage = LanguageCulture.En,
                        Translate = Strings.LanguageEnLabelBy,
                        Enable = languageConfig.IsEn,
                    },
                    new Language
                    {
                        Flag = Images.IcSettingFlagZh,
                        Native = Strings.LanguageZhLabel,
                        LocaleLanguage = LanguageCulture.Zh,
                        Translate = Strings.LanguageZhLabelBy,
                        Enable = languageConfig.IsZh,
                    },
                    new Language
                    {
                        Flag = Images.IcSettingFlagJa,
                        Native = Strings.LanguageJaLabel,
                        LocaleLanguage = LanguageCulture.Ja,
                        Translate = Strings.LanguageJaLabelBy,
                        Enable = languageConfig.IsJa,
                    },
                    new Language
                    {
                        Flag = Images.IcSettingFlagKo,
                        Native = Strings.LanguageKoLabel,
                        LocaleLanguage = LanguageCulture.Ko,
                        Translate = Strings.LanguageKoLabelBy,
                        Enable = languageConfig.IsKo,
                    }
                }.Where(language => language.Enable);

                // The query is lazy, so each enumeration runs the selector again; when the session
                // culture is null, every IsActive keeps its initial value.
                return languages.Select(language =>
                {
                    if (SessionStore.LanguageCulture != null)
                    {
                        language.IsActive = language.LocaleLanguage.Number == SessionStore.LanguageCulture.Number;
                    }

                    return language;
                });
            }
        }

        /// <summary>
        /// Falls back to the first entry, which is always Vietnamese, when no enabled language
        /// matches, for example an English session culture while English is disabled in the config.
        /// Each access rebuilds the list.
        /// </summary>
        public static Language Active => Languages.FirstOrDefault(language => language.IsActive) ?? Languages.First();

        public static void InitLanguage()
        {
            var languageNumber = SharedPreference.LanguageNumber;
            // A saved language number wins; LanguageNumber.Unknown falls back to the device's
            // current culture. The session culture is stored before the UI culture is applied.
            SessionStore.LanguageCulture = languageNumber != LanguageNumber.Unknown
                ? LanguageCulture.CreateInstance(languageNumber)
                : LanguageCulture.CreateInstance(CultureInfo.CurrentCulture);
            LanguageCultureUtils.SetCurrentUiCulture();
        }

        public static string GetDefaultStrings(string vn, string en)
        {
            // Blank or whitespace English text becomes null before the lookup, so "  " is passed
            // as null.
            if (string.IsNullOrWhiteSpace(en))
            {
                en = null;
            }

            return Strings.GetDefaultString(vn, en);
        }
    }

    //--------------------------------------------------------
    //          LIST LANGUAGE
    //--------------------------------------------------------
    public class LanguageViewModel : ViewViewModel<Language>
    {
        public string Flag { get; set; }

        public string Native { get; set; }

        public string Translate { get; set; }

        public bool Checked { get; set; }

        /// <summary>
        /// Checked copies IsActive once, at construction, and does not follow later changes of the
        /// active language; the optional action goes to the base view model.
        /// </summary>
        public LanguageViewModel(Language language, System.Action action = null) : base(action)
        {
            Flag = language.Flag;
            Native = language.Native;
            Translate = language.Translate;
            base.Model = language;
            Checked = language.IsActive;
        }
    }
}
