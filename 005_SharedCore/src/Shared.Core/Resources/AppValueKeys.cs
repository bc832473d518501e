namespace Shared.Core.Resources
{
    /// <summary>The keys of the app values a theme puts in ResValue; each key is its own name.</summary>
    public static class AppValueKeys
    {
        public const string AboutContentAll = nameof(AboutContentAll);
        public const string AboutSubFooter = nameof(AboutSubFooter);
        public const string AboutSubHeader = nameof(AboutSubHeader);
        public const string AboutTextView = nameof(AboutTextView);
        public const string AboutThanks = nameof(AboutThanks);
        public const string DefaultAddress = nameof(DefaultAddress);
        public const string DefaultLocation = nameof(DefaultLocation);
        public const string FlagBorder = nameof(FlagBorder);
        public const string IsMarkerTintColor = nameof(IsMarkerTintColor);
        public const string IsReactNativeVersion = nameof(IsReactNativeVersion);
        public const string IsVehicleTintColor = nameof(IsVehicleTintColor);
        public const string LogFolder = nameof(LogFolder);
        public const string Primary = nameof(Primary);
        public const string Second = nameof(Second);
    }
}
