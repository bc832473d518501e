/*
 * Counts both full and constrained internet access as connected, and every other NetworkAccess
 * value as offline.
 */
using Xamarin.Essentials;

namespace Shared.Core.Extender
{
    public static class NetworkExtender
    {
        public static bool IsConnected(this NetworkAccess access)
        {
            return access == NetworkAccess.Internet || access == NetworkAccess.ConstrainedInternet;
        }
    }
}
