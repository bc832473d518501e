/*
 * Shows a GPS waiting message and polls through a CountDownTimer until the check func signals an
 * end or the countdown finishes, then reports the outcome to action on the main thread.
 */
using System;
using Shared.Core.Constant;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;

namespace Shared.Core.Dialog
{
    public class WaitGps
    {
        /// <summary>
        /// The total passed to CountDownTimer, five times the tick interval below.
        /// </summary>
        private const int MaxWaitingGpsTime = 10000;
        private const int RepeatGpsTimeout  = 2000;

        public async void Start(Action<bool> action, Func<bool> func)
        {
            var waitDialog = new WaitDialog();
            await waitDialog.ShowRectangle(Strings.SWaitingConnectedGps);
            var countDownTimer = new CountDownTimer(MaxWaitingGpsTime, RepeatGpsTimeout);
            countDownTimer.StartImmediate();
            countDownTimer.OnTick += l =>
                                     {
                                         // A null func or a true result keeps waiting; only false
                                         // ends the wait early, cancelling the countdown and
                                         // reporting true.
                                         if (func == null || func.Invoke())
                                         {
                                             return;
                                         }

                                         countDownTimer.Cancel();
                                         // Dismissal and the callback are queued onto the main
                                         // thread.
                                         MainThread.BeginInvokeOnMainThread(async () =>
                                                                            {
                                                                                await WaitDialog.Dismiss();
                                                                                action?.Invoke(true);
                                                                            });
                                     };
            // When the countdown runs out without an early end, the dialog closes, a short toast
            // reports that no location was found, and action receives false.
            countDownTimer.OnFinish += () =>
                                       {
                                           MainThread.BeginInvokeOnMainThread(async () =>
                                                                              {
                                                                                  await WaitDialog.Dismiss();
                                                                                  Toast.Show(Strings.SGpsNetworkNotGetLocation, ToastDuration.Short);
                                                                                  action?.Invoke(false);
                                                                              });
                                       };
        }
    }
}
