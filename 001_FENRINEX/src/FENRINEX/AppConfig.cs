/*
 * Derives every server address and port from the single RunDomain value, so changing RunDomain
 * switches them all together.
 */
using Shared.Business.Resources;

namespace FENRINEX {
    public static class AppConfig {
        private static string ReleaseDomain => "taxi.example";
        private static string DemoDomain => "taxi-demo.example";
        private static string RunDomain => ReleaseDomain;
        public static bool IsBaGateWay => RunDomain == ReleaseDomain;
        public static string TcpIp => RunDomain;
        public static string Http => $"http://{RunDomain}:{(ConfigSystem.IsTestAlteTraDomain(RunDomain) ? 6308 : 4108)}";
        public static int TcpPort => ConfigSystem.IsTestAlteTraDomain(RunDomain) ? 6302 : 4102;
        public static string Admin => $"http://{RunDomain}";
    }
}
