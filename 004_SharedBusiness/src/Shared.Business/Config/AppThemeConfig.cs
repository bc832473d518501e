/*
 * Reads a theme style and a booking flag from JSON, and answers style checks through a static
 * helper. The helper copies ConfigParam.AppStyleConfig into a static field on first use, so every
 * check reads that snapshot until ResetAppStyleConfig copies it again.
 */
using Newtonsoft.Json;
using Shared.Core.Binary;

namespace Shared.Business.Config
{
    public class AppThemeConfig : IConstant
    {
        /// <summary>
        /// Defaults to NewUi when the JSON has no style key.
        /// </summary>
        [JsonProperty("style")]
        public ThemeConfig Style { get; set; } = ThemeConfig.NewUi;

        [JsonProperty("isBookNow")]
        public bool IsBookNow { get; set; }
    }

    public static partial class AppThemeConfigUtils
    {
        /// <summary>
        /// If ConfigParam.AppStyleConfig is null here, every check below throws
        /// NullReferenceException.
        /// </summary>
        private static AppThemeConfig _appStyleConfig = ConfigParam.AppStyleConfig;

        public static void ResetAppStyleConfig()
        {
            _appStyleConfig = ConfigParam.AppStyleConfig;
        }

        /// <summary>
        /// Each check passes the snapshot's Style, cast to int, to BitUtils.IsFlag together with
        /// one ThemeConfig value.
        /// </summary>
        public static bool IsDashboard => BitUtils.IsFlag(ThemeConfig.Dashboard, (int)_appStyleConfig.Style);

        public static bool IsNewUi => BitUtils.IsFlag(ThemeConfig.NewUi, (int)_appStyleConfig.Style);

        public static bool IsOldUi => BitUtils.IsFlag(ThemeConfig.OldUi, (int)_appStyleConfig.Style);

        public static bool IsJalbeTorNewUi => BitUtils.IsFlag(ThemeConfig.JalbeTorNewUi, (int)_appStyleConfig.Style);

        public static bool IsJalbeTor => BitUtils.IsFlag(ThemeConfig.JalbeTor, (int)_appStyleConfig.Style);

        /// <summary>
        /// Tests the combined value ThemeConfig.JalbeTorOrJalbeTor2025DashboardNew, not a value
        /// named like the property.
        /// </summary>
        public static bool IsJalbeTor2025DashboardNew => BitUtils.IsFlag(ThemeConfig.JalbeTorOrJalbeTor2025DashboardNew, (int)_appStyleConfig.Style);

        public static bool IsGalteTix => BitUtils.IsFlag(ThemeConfig.GalteTix, (int)_appStyleConfig.Style);

        public static bool IsWeldeMex => BitUtils.IsFlag(ThemeConfig.WeldeMex, (int)_appStyleConfig.Style);

        public static bool IsCynoVan => BitUtils.IsFlag(ThemeConfig.CynoVan, (int)_appStyleConfig.Style);

        public static bool IsTeldaVio => BitUtils.IsFlag(ThemeConfig.TeldaVio, (int)_appStyleConfig.Style);

        public static bool IsTeldaVioV2 => BitUtils.IsFlag(ThemeConfig.TeldaVioV2, (int)_appStyleConfig.Style);

        public static bool IsTeldaVioV3 => BitUtils.IsFlag(ThemeConfig.TeldaVioV3, (int)_appStyleConfig.Style);

        public static bool IsCalroDexTaxi => BitUtils.IsFlag(ThemeConfig.CalroDexTaxi, (int)_appStyleConfig.Style);

        public static bool IsRaldeZa => BitUtils.IsFlag(ThemeConfig.RaldeZa, (int)_appStyleConfig.Style);

        /// <summary>
        /// Tests ThemeConfig.SyveTo, even though the property name adds NewDashboard.
        /// </summary>
        public static bool IsSyveToNewDashboard => BitUtils.IsFlag(ThemeConfig.SyveTo, (int)_appStyleConfig.Style);
    }
}
