// Stand-in for Xamarin.Essentials: the main thread is the Xamarin.Forms stand-in's main-thread queue.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static bool IsMainThread => !Device.IsInvokeRequired;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
            {
                action();
            }
            else
            {
                Device.BeginInvokeOnMainThread(action);
            }
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            if (!IsMainThread)
            {
                return Device.InvokeOnMainThreadAsync(action);
            }
            action();
            return Task.CompletedTask;
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func) =>
            IsMainThread ? Task.FromResult(func()) : Device.InvokeOnMainThreadAsync(func);

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) =>
            IsMainThread ? funcTask() : Device.InvokeOnMainThreadAsync(funcTask);

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask) =>
            IsMainThread ? funcTask() : Device.InvokeOnMainThreadAsync(funcTask);
    }
}
