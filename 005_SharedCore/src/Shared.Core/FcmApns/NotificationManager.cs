using System;
using System.Collections.Generic;

namespace Shared.Core.FcmApns
{
    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(IDictionary<string, string> data, bool isForeground)
        {
            Data = data ?? new Dictionary<string, string>();
            IsForeground = isForeground;
        }

        /// <summary>The push payload (keys such as "type" and "datas").</summary>
        public IDictionary<string, string> Data { get; }

        public bool IsForeground { get; }
    }

    public class LocalNotification
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }

    /// <summary>Pushes received by the app and the notifications it shows in the status bar.</summary>
    public class NotificationManager
    {
        private static readonly Lazy<NotificationManager> Lazy = new Lazy<NotificationManager>(() => new NotificationManager());

        public static NotificationManager Current => Lazy.Value;

        public event EventHandler NotificationReceived;

        /// <summary>The notifications shown and not yet removed.</summary>
        public List<LocalNotification> Shown { get; } = new List<LocalNotification>();

        public static void AddNotification(string title, string message)
        {
            lock (Current.Shown)
            {
                Current.Shown.Add(new LocalNotification { Title = title, Message = message });
            }
        }

        public static void RemoveNotification()
        {
            lock (Current.Shown)
            {
                Current.Shown.Clear();
            }
        }

        /// <summary>Delivers a push: while the app runs it raises NotificationReceived, else it is kept for the start.</summary>
        public void Receive(IDictionary<string, string> data, bool isForeground)
        {
            var args = new NotificationEventArgs(data, isForeground);
            if (NotificationReceived == null)
            {
                CoreStore.Current.NotificationEventArgs = args;
                return;
            }

            NotificationReceived.Invoke(this, args);
        }
    }
}
