/*
 * Holds static defaults that ConfigParam.LoadResourceConfig stores; the theme defaults to NewUi.
 */
namespace Shared.Business.Config
{
    public static class ConfigParamStore
    {
        public static string FeedbackHotline { get; set; }
        public static AppThemeConfig AppThemeConfig { get; set; } = new AppThemeConfig() { Style = ThemeConfig.NewUi };
    }
}
