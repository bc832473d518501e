/*
 * Sends the login request for the car-view connection on every tick of the inherited countdown
 * until the process is cancelled. When the countdown ends without cancellation, it is treated as a
 * failure to reach the server. Execute chooses between a full login and a relogin, depending on
 * whether the active booking is at its start. IsLoginSuccessful doubles as the stop flag: Cancel
 * sets it, and a tick that sees it set only logs instead of sending.
 */
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Connect.Constant;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Writer;
using Shared.Core;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Language;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Preference = Shared.Business.Storage.Preference;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    /// <summary>
    /// Process này nhận bản tin máy chủ trả về.
    /// Nếu nhận bản tin đặt xe thành công PasId unique thì thì process success
    /// Nếu nhận bản tin đặt xe lỗi thì stop countdown => TH này không thể xãy ra do không gửi
    /// Nếu không nhận đước bản tin sau n lần thì cho lái lại
    /// </summary>
    public class ProcessLogin : CountDownTimer
    {
        private const int TimeoutRetrySent = 10000;
        private const int TimeRetry = 60000;
        /// <summary>
        /// Reset to false by Execute and set to true by Cancel. While it is true, ticks send
        /// nothing.
        /// </summary>
        public bool IsLoginSuccessful { get; set; }
        public ViewCarTcpProcess Process { get; set; }
        private AbstractSentMessage _message;

        public ProcessLogin(ViewCarTcpProcess process) : base(TimeRetry, TimeoutRetrySent)
        {
            Process = process;
        }

        public void Execute()
        {
            // Cleared first so the ticks started below resend the message until something cancels
            // the process.
            IsLoginSuccessful = false;

            // A booking at its start gets a full LoginMessage1201 with version, push token, OS
            // type and language options. Any other state gets a ReloginMessage1252 tied to the
            // current booking.
            if (SessionStore.ActiveBooked.IsStart())
            {
                _message = new LoginMessage1201
                {
                    Phone = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Version = Utils.VersionCode,
                    TokenKey = CoreStore.Current.TokenFirebase,
                    OsType = (byte)OsTypeUtils.DeviceOsType,
                    Options = new LoginOptions
                    {
                        Language = (int)LanguageCultureUtils.LanguageNumber,
                    }.ToJsonString(),
                    LibVersion =  Preference.SharedCache.LibVersionApp.LibVersion
                };
            }
            else
            {
                // After a client cancel the BookId is left empty. IsRestartApp is true when the
                // connection has no session key, whether it is null or has zero length.
                _message = new ReloginMessage1252
                {
                    BookId = SessionStore.ActiveBooked.State == BookedStep.ClientCancel  ? string.Empty : SessionStore.ActiveBooked.BookCode,
                    Phone = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    IsRestartApp = !(ConnectionManager.Instance.SessionKey != null && ConnectionManager.Instance.SessionKey.Length != 0)
                };
            }

            // Starts the countdown so the first send happens immediately instead of after the
            // first interval.
            StartImmediate();
        }

        /// <summary>
        /// Nếu không login không thì không được đặt xe
        /// </summary>
        public void ConnectedFailServer()
        {
            Logger.Debug("ProcessLogin", $"connectedFailServer Session.get().isBooking() = {SessionStore.ActiveBooked.IsBooking}");
            // Cancel runs before the booking check, so the countdown stops even when no alert is
            // shown.
            Cancel();
            if (!SessionStore.ActiveBooked.IsBooking) return;

            Process.ShowBookingErrorAlert(UnitDialog.Get().SetMessage(Strings.NotConnectedServerRetryBook));
        }

        public override void Cancel()
        {
            Logger.Debug("ProcessLogin", $"cancel: isLoginSuccessful = {IsLoginSuccessful}");
            // Setting the flag before base.Cancel makes any tick that still arrives only log
            // rather than resend the login.
            IsLoginSuccessful = true;
            base.Cancel();
        }

        public override void OnTickOverride(long millis)
        {
            // A tick arriving after Cancel is unexpected and is only logged with the current
            // booking state.
            if (IsLoginSuccessful)
            {
                Logger.Debug("Sai trạng thái khi khởi tạo cuốc:" + SessionStore.ActiveBooked.State);
            }
            else
            {
                // The flag is raised on the connection manager just before each send.
                ConnectionManager.Instance.IsSentNoSessionKey = true;
                Process.SendMessage(_message);
            }
        }

        public override void OnFinishOverride()
        {
            Logger.Debug("ProcessLogin OnFinishOverride IsLoginSuccessful = " + IsLoginSuccessful);
            ConnectedFailServer();
        }
    }
}
