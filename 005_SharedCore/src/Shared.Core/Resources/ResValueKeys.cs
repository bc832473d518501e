/*
 * Key names as constants equal to their own names, so renaming a constant changes the key string
 * itself. AppValueKeys and Styles derive from ResValue, which makes these constants reachable
 * through those classes as well. KeyValue defines one of the same strings.
 */
namespace Shared.Core.Resources
{
    /// <summary>The names of the values a theme sets with ResValue.Add (read back by Strings, Colors and the configs).</summary>
    public partial class ResValue
    {
        public const string AboutContentAll = nameof(AboutContentAll);
        public const string AboutCopyright = nameof(AboutCopyright);
        public const string BgLogoPromotionDetail = nameof(BgLogoPromotionDetail);
        public const string BookTotalAmountMoney = nameof(BookTotalAmountMoney);
        public const string DefaultAddress = nameof(DefaultAddress);
        public const string DefaultLocation = nameof(DefaultLocation);
        public const string FlagBorder = nameof(FlagBorder);
        public const string IsMarkerTintColor = nameof(IsMarkerTintColor);
        public const string IsReactNativeVersion = nameof(IsReactNativeVersion);
        public const string IsVehicleTintColor = nameof(IsVehicleTintColor);
        public const string LoadScreen = nameof(LoadScreen);
        public const string LogFolder = nameof(LogFolder);
        public const string Primary = nameof(Primary);
        /// <summary>
        /// Equal to KeyValue.ReLoginFailOperatorCancelNotCarInfo; changing either string splits
        /// what is now a single entry into two.
        /// </summary>
        public const string ReLoginFailOperatorCancelNotCarInfo = nameof(ReLoginFailOperatorCancelNotCarInfo);
        public const string Second = nameof(Second);
        public const string SelectVehicleTitle = nameof(SelectVehicleTitle);
    }
}
