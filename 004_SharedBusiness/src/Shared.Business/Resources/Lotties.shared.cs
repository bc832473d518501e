namespace Shared.Business.Resources
{
    /// <summary>
    /// Lotties Key
    /// </summary>
    public static class Lotties
    {
        /// <summary>
        /// Lotties for page call
        /// </summary>
        public static string LottiePhoneCall => "phoneCall.json";
        
        public static string LottiePhoneCallDashboard => "phoneCallDashboard.json";
        
        public static string CarLocation => "carLocation.json";
    }
}
