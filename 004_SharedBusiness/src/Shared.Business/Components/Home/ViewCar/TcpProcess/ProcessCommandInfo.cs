/*
 * Repeatedly sends a driver-missed message through the view-car process without waiting for a
 * reply, with the base timer given 25000 and 5000 ms. One message object is built in the
 * constructor and reused by every tick.
 */
using Shared.Connect.Tcp.Writer;
using Shared.Core.Log;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessCommandInfo : CountDownTimer
    {
        private const int TimeoutRetrySent = 5000;
        private const int TimeRetry = 25000;

        public ProcessCommandInfo(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            var message = new DriverMissedMessage1254();

            OnTick += millis => { process.SendMessageNoWait(message); };
        }
    }
}
