using System;
using Shared.Core.Constant;
using Shared.Core.Log;
using Shared.Core.Utilities;

namespace Shared.Core.Dialog
{
    /// <summary>A short message shown over the screen; the host shows or prints each one.</summary>
    public static class Toast
    {
        public static event Action<string, ToastDuration> Shown;

        public static string LastMessage { get; private set; }

        public static void Show(string message, ToastDuration duration = ToastDuration.Short)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }

            LastMessage = message;
            Logger.Debug("Toast", message);
            Shown?.Invoke(message, duration);
        }

        /// <summary>A message for the developers: shown in a debug build only, always logged.</summary>
        public static void Debug(string message)
        {
            if (Utils.IsDebug())
            {
                Show(message);
                return;
            }

            Logger.Debug("Toast", message);
        }
    }
}
