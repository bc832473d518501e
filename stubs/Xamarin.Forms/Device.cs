// Stand-in for Xamarin.Forms: Device, Forms.Init and the platform facts of an Android phone.
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public enum TargetIdiom
    {
        Unsupported,
        Phone,
        Tablet,
        Desktop,
        TV,
        Watch
    }

    public enum NamedSize
    {
        Default,
        Micro,
        Small,
        Medium,
        Large,
        Body,
        Header,
        Title,
        Subtitle,
        Caption
    }

    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";

        /// <summary>
        /// Fixed at Android and settable here; in Xamarin.Forms the platform supplies this value
        /// and callers can't set it.
        /// </summary>
        public static string RuntimePlatform { get; set; } = Android;

        public static TargetIdiom Idiom { get; set; } = TargetIdiom.Phone;

        public static bool IsInvokeRequired => !MainThreadQueue.IsMainThread;

        public static void BeginInvokeOnMainThread(Action action) => MainThreadQueue.Post(action);

        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Tick()
            {
                if (callback())
                    MainThreadQueue.Post(interval, Tick);
            }
            MainThreadQueue.Post(interval, Tick);
        }

        public static Task InvokeOnMainThreadAsync(Action action) => InvokeOnMainThreadAsync(() =>
        {
            action();
            return true;
        });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            MainThreadQueue.Post(() =>
            {
                try
                {
                    tcs.SetResult(func());
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) => InvokeOnMainThreadAsync<object>(async () =>
        {
            await funcTask();
            return null;
        });

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            MainThreadQueue.Post(async () =>
            {
                try
                {
                    tcs.SetResult(await funcTask());
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }

        /// <summary>
        /// Gives the same fixed size whatever targetElementType is (Medium is always 17). In
        /// Xamarin.Forms the platform supplies the size, and it can differ with the element type.
        /// </summary>
        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }
    }

    public static class Forms
    {
        /// <summary>
        /// Takes no arguments and only marks the calling thread as the main thread. Each platform's
        /// Xamarin.Forms Init takes platform arguments and sets up the platform services.
        /// </summary>
        public static void Init()
        {
            MainThreadQueue.SetMainThread();
        }
    }
}
