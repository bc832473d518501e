/*
 * Retries connecting the shared TCP worker on each timer tick and reports the result to the
 * view-car process. A tick first tears down any running connection, then calls Connect. On success
 * it cancels itself before calling TcpConnectSuccess, so no later tick retries. If the timer
 * finishes without a success, TcpConnectFail runs through the OnFinish handler wired in the
 * constructor.
 */
using System;
using System.Threading.Tasks;
using Shared.Connect;
using Shared.Connect.Tcp;
using Shared.Core.Log;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessConnection : CountDownTimer
    {
        private readonly ViewCarTcpProcess _process;
        private const int TimeoutRetrySent = 10000;
        // Thời gian hiển thị thông báo lỗi kết nối
        private const int TimeRetry = 60000;

        public ProcessConnection(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            _process = process;
            OnFinish += process.TcpConnectFail;
        }

        /// <summary>
        /// This is async void, so the try/catch is the only place exceptions from the connect
        /// attempt are handled.
        /// </summary>
        public override async void OnTickOverride(long millis)
        {
            Logger.Debug("onStart",
                $"IPConfig.TCP_IP: {NetStore.Current.IpAddress}; IPConfig.TCP_PORT = {NetStore.Current.Port}");
            try
            {
                var threadState = WorkerThreadTcp.Instance.GetThreadState();

                // Either the IsRunning flag or a Running thread state triggers the kill. The 200
                // ms delay comes before Connect is attempted.
                if (WorkerThreadTcp.Instance.IsRunning || threadState == System.Threading.ThreadState.Running)
                {
                    WorkerThreadTcp.Instance.KillConnection(true);
                    await Task.Delay(200);
                }

                if (WorkerThreadTcp.Instance.Connect())
                {
                    Cancel();

                    _process.TcpConnectSuccess();
                }
            }
            catch (Exception e)
            {
                Logger.WriteFile("Lỗi khi không start được thread ở MainActivity", e);
            }
        }
    }
}
