/*
 * Derives every server address from RunDomain, which resolves to ReleaseDomain, so IsBaGateWay is
 * always true.
 */
using Shared.Business.Resources;

namespace DaldeLio
{
    public static class AppConfig
    {
        private const string ReleaseDomain = "fleet.example";
        private static string DemoDomain => ReleaseDomain;

        private static string RunDomain => ReleaseDomain;

        public static bool IsBaGateWay => RunDomain == ReleaseDomain;
        
        public static string TcpIp => RunDomain;
        public static string Http => $"http://{RunDomain}:{(ConfigSystem.IsTestBaWayDomain(RunDomain) ? 6308 : 13008)}";
        /// <summary>
        /// Chosen by the same test, this pairs with Http: 6302 for test domains, else 13002.
        /// </summary>
        public static int TcpPort => ConfigSystem.IsTestBaWayDomain(RunDomain) ? 6302 : 13002;
        public static string Admin => $"http://{RunDomain}";
    }
}
