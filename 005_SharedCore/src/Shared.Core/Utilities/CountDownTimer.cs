/*
 * A restartable countdown on a System.Threading.Timer. Begin records the end time and starts a
 * periodic timer. Each Elapsed works out the milliseconds left from the clock and posts the result
 * to the main thread, as a tick or, once nothing is left, as a finish. A generation number, bumped
 * by every Begin and Cancel under the lock, lets callbacks from an earlier run recognise
 * themselves and stop.
 */
using System;
using System.Threading;
using Xamarin.Essentials;

namespace Shared.Core.Utilities
{
    /// <summary>Counts down millisInFuture, ticking every interval on the main thread, then finishes (as Android's CountDownTimer).</summary>
    public class CountDownTimer
    {
        private readonly long _millisInFuture;
        private readonly long _interval;
        private readonly object _lock = new object();
        private Timer _timer;
        private DateTime _end;
        private int _generation;

        public CountDownTimer(long millisInFuture, long countDownInterval)
        {
            _millisInFuture = millisInFuture;
            // A period of zero would make the Timer fire only once, so the interval is kept at 1
            // ms or more.
            _interval = Math.Max(1, countDownInterval);
        }

        public Action<long> OnTick { get; set; }

        public Action OnFinish { get; set; }

        public bool IsRunning => _timer != null;

        public CountDownTimer Start()
        {
            Begin(_interval);
            return this;
        }

        public CountDownTimer StartImmediate()
        {
            Begin(0);
            return this;
        }

        /// <summary>Starts now, ticking to the given handler (null keeps OnTick as it is).</summary>
        public CountDownTimer StartImmediate(Action<long> onTick)
        {
            if (onTick != null)
            {
                OnTick = onTick;
            }
            return StartImmediate();
        }

        public virtual void Cancel()
        {
            lock (_lock)
            {
                _generation++;
                _timer?.Dispose();
                _timer = null;
            }
        }

        public virtual void OnTickOverride(long millisUntilFinished)
        {
            OnTick?.Invoke(millisUntilFinished);
        }

        public virtual void OnFinishOverride()
        {
            OnFinish?.Invoke();
        }

        private void Begin(long dueTime)
        {
            lock (_lock)
            {
                _timer?.Dispose();
                var generation = ++_generation;
                // The time left is measured against this end point rather than by counting ticks,
                // so late callbacks don't drift. With 3000 ms and a 1000 ms interval, Start ticks
                // at about 2000 and 1000, then finishes on the first callback that finds nothing
                // left.
                _end = DateTime.UtcNow.AddMilliseconds(_millisInFuture);
                _timer = new Timer(_ => Elapsed(generation), null, dueTime, _interval);
            }
        }

        private void Elapsed(int generation)
        {
            long left;
            lock (_lock)
            {
                if (generation != _generation)
                {
                    return;
                }

                left = (long)(_end - DateTime.UtcNow).TotalMilliseconds;
                if (left <= 0)
                {
                    _timer?.Dispose();
                    _timer = null;
                }
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                // A tick is dropped when a restart or Cancel happened after it was queued; a
                // finish still runs.
                if (generation != _generation && left > 0)
                {
                    return;
                }

                if (left > 0)
                {
                    OnTickOverride(left);
                }
                else
                {
                    OnFinishOverride();
                }
            });
        }
    }
}
