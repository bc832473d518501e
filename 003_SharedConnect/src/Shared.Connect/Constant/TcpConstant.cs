/*
 * Timing values for the TCP layer: ping delay and the wait-loop interval for incoming data.
 */
namespace Shared.Connect.Constant
{
    public class TcpConstant
    {
        public const int PingDelay = 3000;

        public const int TimeLoopWaitingData = 200;
    }
}
