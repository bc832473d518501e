/*
 * Turns a System.Timers.Timer into a one-shot delayed runner that passes its action to the
 * Xamarin.Forms main thread. A ConditionalWeakTable remembers each timer's pending handler without
 * keeping the timer alive, so a later post can detach it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Timers;
using Xamarin.Forms;

namespace Shared.Core.Extender
{
    public static class TimerExtender
    {
        private static readonly ConditionalWeakTable<Timer, ElapsedEventHandler> Pending = new ConditionalWeakTable<Timer, ElapsedEventHandler>();

        /// <summary>Runs the action once on the main thread after the delay (milliseconds); posting again replaces what was waiting.</summary>
        public static Timer PostDelayed(this Timer timer, Action action, double delay)
        {
            // Stopping and detaching first stops the earlier action from ever firing.
            timer.Stop();
            if (Pending.TryGetValue(timer, out var previous))
            {
                timer.Elapsed -= previous;
                Pending.Remove(timer);
            }

            ElapsedEventHandler handler = null;
            handler = (s, e) =>
            {
                // The handler removes itself before dispatching, so a later post on the same timer
                // cannot run this action again.
                timer.Elapsed -= handler;
                Pending.Remove(timer);
                Device.BeginInvokeOnMainThread(() => action?.Invoke());
            };
            Pending.Add(timer, handler);
            timer.Elapsed += handler;
            // One Elapsed event per post.
            timer.AutoReset = false;
            // The timer rejects a zero or negative interval, so such delays are raised to 1 ms.
            timer.Interval = Math.Max(delay, 1);
            timer.Start();
            return timer;
        }
    }
}
