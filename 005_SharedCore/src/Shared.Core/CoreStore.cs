/*
 * Holds app-wide runtime state in one lazily created instance reached through Current. Other code
 * sets the token, notification data, app id, language and server time on it. Setting ServerTime
 * recomputes DeltaTime, the gap in seconds between server time and local time.
 */
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.Language;
using System;
using System.Threading;
using Xamarin.Essentials;

namespace Shared.Core
{
    public class CoreStore
    {

        private const int DeltaTimeWithServer = 25200;
        /// <summary>
        /// With PublicationOnly, racing threads may each build a CoreStore, but all of them get the
        /// first instance that is published.
        /// </summary>
        private static readonly Lazy<CoreStore> Lazy = new Lazy<CoreStore>(() => new CoreStore(), LazyThreadSafetyMode.PublicationOnly);

        public static CoreStore Current => Lazy.Value;

        public bool IsStopped { get; set; } = false;

        public string TokenFirebase { get; set; }

        public NotificationEventArgs NotificationEventArgs { get; set; }

        public string ApplicationId { get; set; }

        private long _serverTime;
        public long ServerTime
        {
            set
            {
                // Values at or below Seconds1970 are ignored, so both the stored time and
                // DeltaTime keep their earlier values.
                if (value > DateTimeExtender.Seconds1970)
                {
                    _serverTime = value;

                    // For example, a server value of 1,700,000,100 and a local value of
                    // 1,700,000,000 give a DeltaTime of 100.
                    DeltaTime = _serverTime - DateTimeExtender.CurrentSeconds(DateTime.Now);
                }
            }
            get
            {
                return _serverTime;
            }
        }

        public LanguageCulture Language { get; set; } = LanguageCulture.Vi;

        public string AppName { get; set; } = AppInfo.Name;


        public AdvertisementModel AppsFlyer { get; set; }

        /// <summary>
        /// This starts at DeltaTimeWithServer until a valid ServerTime is set.
        /// </summary>
        public long DeltaTime { get; private set; } = DeltaTimeWithServer;

        public int MainThreadId { get; set; }


    }

    public class AdvertisementModel
    {

        public string Key { get; set; }

        public bool State { get; set; }


    }
}
