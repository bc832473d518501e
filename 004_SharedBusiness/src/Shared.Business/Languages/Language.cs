/*
 * A plain settable record for one language entry: its flag, native and translated names, its
 * culture, and two on/off flags.
 */
using Shared.Core.Language;

namespace Shared.Business.Languages
{
    public class Language
    {
        public string Flag { get; set; }

        public string Native { get; set; }

        public string Translate { get; set; }

        public LanguageCulture LocaleLanguage { get; set; }

        public bool Enable { get; set; }

        public bool IsActive { get; set; }
    }
}
