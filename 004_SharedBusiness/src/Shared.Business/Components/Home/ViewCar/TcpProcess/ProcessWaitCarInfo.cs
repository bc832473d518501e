/*
 * Waits a set time for the server to confirm that a car took the booking, using one
 * System.Timers.Timer owned by this object. Cancel stops the wait, for example when the
 * confirmation arrives. If the time runs out with the network up, a client-cancel process is
 * started on the owning ViewCarTcpProcess. With the network down, the user is alerted by dialog,
 * ringtone and, when the app is stopped, a notification.
 */
using System;
using System.Timers;
using Shared.Business.Components.General;
using Shared.Business.Constant;
using Shared.Business.Storage;
using Shared.Connect.Tcp.Writer;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using PopupTypeEnum = Shared.Business.Components.Common.PopupTypeEnum;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    /// <summary>
    /// Lắng nghe bản tin xác thực có xe nhận cuốc hay không
    /// </summary>
    public class ProcessWaitCarInfo
    {
        private readonly ViewCarTcpProcess _process;
        private readonly Timer _timeoutHandler;

        public ProcessWaitCarInfo(ViewCarTcpProcess process)
        {
            _process = process;
            _timeoutHandler = new Timer();
        }

        public void Start(int timeout)
        {
            var startTime = DateTime.Now;
            Logger.Debug("ProcessWaitCarInfo start: " + startTime);
            // Stopping the shared timer before posting the new callback keeps a second Start from
            // leaving an earlier wait enabled.
            _timeoutHandler.Stop();

            _timeoutHandler.PostDelayed(() =>
            {
                Logger.Debug($"ProcessWaitCarInfo setTimeout: {DateTime.Now.CurrentMillis() - startTime.CurrentMillis()}");
                // With a connection, the booking is cancelled through a new ProcessClientCancel
                // that starts at once and is stored on the owning process.
                if (Utils.IsNetConnected())
                {
                    _process.ProcessClientCancel = new ProcessClientCancel(_process, new ClientCancelMessage1251(2)).StartImmediate();
                }
                else
                {
                    _process.ViewCarDialog.ShowUnitDialog(Strings.ConnectedServerTimeOut, () =>
                        {
                            NativeHelperService.Current.OpenRoamingSetting(3, null);
                        }, null, PopupTypeEnum.Default);

                    // The notification is only posted while the app is stopped, after any existing
                    // one has been removed.
                    if(CoreStore.Current.IsStopped)
                    {
                        _process.RemoveNotification();
                        NotificationManager.AddNotification(Strings.BookCarinfoSubtitle, Strings.ConnectedServerTimeOut);
                    }

                    MediaManager.PlayRingtone(3, null);
                }
            }, timeout);
        }

        public void Cancel()
        {
            Logger.Debug("ProcessWaitCarInfo Cancel: ");
            _timeoutHandler?.Stop();
        }
    }
}
