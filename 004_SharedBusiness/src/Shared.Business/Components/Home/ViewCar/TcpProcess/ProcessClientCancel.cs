/*
 * Resends a client-cancel message on a timer and decides what happens if the timer runs out. Each
 * tick sends the stored 1251 message through the view-car process. On finish, the car-info config
 * chooses between running the client cancel directly and showing a cancel-error toast. Cancel
 * stops the base timer before it clears the wait flag.
 */
using Shared.Connect.Tcp.Writer;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public class ProcessClientCancel : CountDownTimer
    {
        private const int TimeoutRetrySent = 5000;
        private const int TimeRetry = 30000;
        private bool IsWait { get; set; }
        private readonly ViewCarTcpProcess _process;
        private readonly ClientCancelMessage1251 _cancelType;

        /// <summary>
        /// Passes 30000 and 5000 ms to the base timer. The same message instance is resent on every
        /// tick.
        /// </summary>
        public ProcessClientCancel(ViewCarTcpProcess process, ClientCancelMessage1251 message1251) : base(TimeRetry, TimeoutRetrySent)
        {
            _process = process;
            _cancelType = message1251;
        }

        public override void OnTickOverride(long millis)
        {
            IsWait = true;
            _process.SendMessage(_cancelType);
        }

        public override void OnFinishOverride()
        {
            Logger.Debug($"ProcessClientCancel OnFinishOverride IsWait = {IsWait}");
            IsWait = false;

            var cancelWhenNoDriver = Config.ConfigParam.GetCarInfoConfig().IsCancelWhenNoDriver;

            // When the config flag is off, no cancel is performed and the user only sees the error
            // toast.
            if (cancelWhenNoDriver)
            {
                _process.DoClientCancelMessage();
            }
            else
            {
                Toast.Show(Strings.BookedTaxiCancelError);
            }
        }

        public override void Cancel()
        {
            base.Cancel();
            IsWait = false;
        }
    }
}
