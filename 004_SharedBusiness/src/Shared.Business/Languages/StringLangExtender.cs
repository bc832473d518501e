namespace Shared.Business.Languages
{
    /// <summary>LanguageExtension.ToLang in the extension form its callers use.</summary>
    public static class StringLangExtender
    {
        public static string ToLang(this string vn, string en, string def = null)
        {
            return LanguageExtension.ToLang(vn, en, def);
        }
    }
}
