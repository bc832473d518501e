/*
 * Turns network and location status changes into alerts on the home screen's top banner. Each
 * alert is shown or hidden through the base AlertViewModel's Show and Hide, keyed by a
 * MainAlertPriority value.
 */
using System.Diagnostics.CodeAnalysis;
using Shared.Business.Resources;
using Shared.Core.JLocation;
using Shared.Core.Network;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Business.Components.Home.Main
{
    public class HomeTopAlert : AlertViewModel
    {
        public void UpdateEnableNetState(NetworkStatus state)
        {
            if (state == NetworkStatus.Connected)
            {
                Hide(MainAlertPriority.DisableNetwork);
                return;
            }

            var alertModel = new AlertModel(MainAlertPriority.DisableNetwork, Strings.DeviceNotInternetConnection,
                Colors.AccentRed);
            Show(alertModel);
        }
        public void UpdateConnectionState(NetworkStatus state)
        {
            // A server connection clears both the server alert and the network alert. When
            // disconnected, it shows the same text as the network alert but in MenuInactive
            // instead of AccentRed.
            if (state == NetworkStatus.Connected)
            {
                Hide(MainAlertPriority.DisconnectServer);
                Hide(MainAlertPriority.DisableNetwork);
                return;
            }

            var alertModel = new AlertModel(MainAlertPriority.DisconnectServer, Strings.DeviceNotInternetConnection,
                Colors.MenuInactive);
            Show(alertModel);
        }

        public void UpdateLocationStatus(FuseLocationStatus status)
        {
            // Only Disabled raises the GPS alert; every other status clears it.
            if (status == FuseLocationStatus.Disabled)
            {
                var alertModel = new AlertModel(MainAlertPriority.GpsConnection, Strings.GpsNetworkNotEnabled, Colors.MenuInactive);
                Show(alertModel);
            }
            else
            {
                Hide(MainAlertPriority.GpsConnection);
            }
        }
    }
}
