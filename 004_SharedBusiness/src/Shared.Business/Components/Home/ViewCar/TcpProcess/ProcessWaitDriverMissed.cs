/*
 * Sends one driver-missed message to the server on each tick of a countdown timer and asks the
 * booking process to retry booking when the countdown finishes.
 */
using Shared.Connect.Tcp.Writer;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    /// <summary>
    /// Timeout xác nhận đặt xe sai => bắt đặt xe lại
    /// </summary>
    public class ProcessWaitDriverMissed : CountDownTimer
    {
        private const int TimeoutRetrySent = 5000;
        private const int TimeRetry = 25000;

        public ProcessWaitDriverMissed(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            // A single message instance is built once and resent on every tick.
            DriverMissedMessage1254 baMessage = new DriverMissedMessage1254();

            OnTick += l => process.SendMessageNoWait(baMessage);
            OnFinish += () => process.RetryBooking(false, false);
        }
    }
}
