/*
 * Reconnects the TCP link and sends one relogin request for the current booking, with no countdown
 * or retry of its own. IsReLogin marks that a relogin was started and is cleared by
 * KillProcessRelogin.
 */
using Shared.Business.Storage;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Writer;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Utilities;
using Preference = Shared.Business.Storage.Preference;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessReLogin
    {
        private readonly ViewCarTcpProcess _process;
        public bool IsReLogin { get; set; }

        public ProcessReLogin(ViewCarTcpProcess process)
        {
            _process = process;
        }

        public void Start()
        {
            // Set before the connection attempt and left true even when no network is available or
            // the connect fails.
            IsReLogin = true;

            var connected = false;

            if (Utils.IsNetConnected())
            {
                connected = WorkerThreadTcp.Instance.StartConnectTcpWithReceiverWorker();
            }
            else
            {
                Logger.Debug($"ProcessReLogin: Disable Network = {ConnectionManager.Get().Id}");
            }

            // Without network or a successful connect, nothing is sent and the method simply
            // returns.
            if (!connected) return;
            Logger.Debug($"ProcessReLogin: kết nối thành công = {ConnectionManager.Get().Id}");

            ReloginMessage1252 sentMessage = new ReloginMessage1252
            {
                BookId = SessionStore.ActiveBooked.State == Storage.Constant.BookedStep.ClientCancel ? string.Empty : SessionStore.ActiveBooked.BookCode,
                Phone = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                IsRestartApp = !(ConnectionManager.Instance.SessionKey != null && ConnectionManager.Instance.SessionKey.Length != 0),
                LibVersion = Preference.SharedCache.LibVersionApp.LibVersion
            };

            // As in ProcessLogin, the connection flag is raised right before the message goes out.
            // The BookId and IsRestartApp rules are the same as there, and LibVersion is sent as
            // well.
            ConnectionManager.Instance.IsSentNoSessionKey = true;
            _process.SendMessage(sentMessage);
        }

        public void KillProcessRelogin()
        {
            IsReLogin = false;
        }
    }
}
