/*
 * Network types: NetworkStatus with Off and On as aliases of Disconnected and Connected, a
 * callback pair for connection changes, alert priorities, and a mapping from Xamarin.Essentials
 * NetworkAccess.
 */
using Xamarin.Essentials;

namespace Shared.Core.Network
{
    public enum NetworkStatus
    {
        Disconnected,
        Connecting,
        Connected,
        Off = Disconnected,
        On = Connected
    }

    public interface INetworkConnectionState
    {
        void OnEnableNetState();

        void OnDisableNetState();
    }

    /// <summary>The alerts of the home screen's top bar; the highest value is shown first.</summary>
    public enum MainAlertPriority
    {
        GpsConnection = 1,
        DisconnectServer = 2,
        DisableNetwork = 3
    }

    public static class NetworkStatusExtender
    {
        public static NetworkStatus Convert(this NetworkAccess access)
        {
            // Only Internet and ConstrainedInternet count as connected; Local, None and Unknown
            // map to Disconnected, and Connecting is never returned.
            return access == NetworkAccess.Internet || access == NetworkAccess.ConstrainedInternet
                ? NetworkStatus.Connected
                : NetworkStatus.Disconnected;
        }
    }
}
