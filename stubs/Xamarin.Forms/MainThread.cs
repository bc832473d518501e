// Stand-in for Xamarin.Forms: the one main-thread queue that the host runs and tests drain.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms.Internals
{
    public static class MainThreadQueue
    {
        sealed class Item
        {
            public TimeSpan Due;
            public long Order;
            public Action Action;
        }

        static readonly object Gate = new object();
        static readonly List<Item> Items = new List<Item>();
        static long order;
        static TimeSpan now;
        static int mainThreadId = -1;

        public static bool IsMainThread => mainThreadId == -1 || Thread.CurrentThread.ManagedThreadId == mainThreadId;

        public static void SetMainThread() => mainThreadId = Thread.CurrentThread.ManagedThreadId;

        public static void Post(Action action) => Post(TimeSpan.Zero, action);

        public static void Post(TimeSpan delay, Action action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            lock (Gate)
            {
                Items.Add(new Item { Due = now + (delay < TimeSpan.Zero ? TimeSpan.Zero : delay), Order = order++, Action = action });
                Monitor.PulseAll(Gate);
            }
        }

        public static TimeSpan? NextDueIn
        {
            get
            {
                lock (Gate)
                {
                    if (Items.Count == 0)
                        return null;
                    var next = Next();
                    return next.Due > now ? next.Due - now : TimeSpan.Zero;
                }
            }
        }

        static Item Next()
        {
            Item best = null;
            foreach (var item in Items)
            {
                if (best == null || item.Due < best.Due || (item.Due == best.Due && item.Order < best.Order))
                    best = item;
            }
            return best;
        }

        public static int RunPending()
        {
            if (mainThreadId == -1)
                SetMainThread();
            var ran = 0;
            while (true)
            {
                Item item;
                lock (Gate)
                {
                    item = Items.Count == 0 ? null : Next();
                    if (item == null || item.Due > now)
                        return ran;
                    Items.Remove(item);
                }
                item.Action();
                ran++;
            }
        }

        public static int Advance(TimeSpan span)
        {
            TimeSpan end;
            lock (Gate)
                end = now + span;
            var ran = RunPending();
            while (true)
            {
                lock (Gate)
                {
                    var next = Items.Count == 0 ? null : Next();
                    if (next == null || next.Due > end)
                    {
                        now = end;
                        break;
                    }
                    if (next.Due > now)
                        now = next.Due;
                }
                ran += RunPending();
            }
            return ran + RunPending();
        }

        public static bool RunUntil(Func<bool> condition, TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            var last = TimeSpan.Zero;
            while (true)
            {
                RunPending();
                if (condition())
                    return true;
                var elapsed = clock.Elapsed;
                if (elapsed >= timeout)
                    return false;
                var wait = TimeSpan.FromMilliseconds(20);
                var due = NextDueIn;
                if (due.HasValue && due.Value < wait)
                    wait = due.Value;
                if (timeout - elapsed < wait)
                    wait = timeout - elapsed;
                if (wait > TimeSpan.Zero)
                    WaitForWork(wait);
                var now = clock.Elapsed;
                Advance(now - last);
                last = now;
            }
        }

        public static bool WaitForWork(TimeSpan timeout)
        {
            lock (Gate)
            {
                if (Items.Count > 0 && Next().Due <= now)
                    return true;
                return Monitor.Wait(Gate, timeout);
            }
        }
    }

    public sealed class MainThreadSynchronizationContext : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => MainThreadQueue.Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (MainThreadQueue.IsMainThread)
                d(state);
            else
                base.Send(d, state);
        }

        public override SynchronizationContext CreateCopy() => this;
    }
}
