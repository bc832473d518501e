using Shared.Core.Language;

namespace Shared.Core.Resources
{
    public static class AnyLanguageExtender
    {
        /// <summary>The text of the app's current language.</summary>
        public static T GetAnyLanguageString<T>(this AnyLanguage<T> language) => StringResourceUtils.GetAnyLanguageString(language);
    }
}
