using Shared.Core.Log;

namespace Shared.Core.FirebaseService
{
    /// <summary>
    /// The crash reports' context (Firebase Crashlytics): custom keys, breadcrumbs and the user id that go with the next report.
    /// A platform may replace Current with one that sends them; the default writes the keys and breadcrumbs to the log.
    /// </summary>
    public class CrossFirebaseCrashlytics
    {
        public static CrossFirebaseCrashlytics Current { get; set; } = new CrossFirebaseCrashlytics();

        public virtual void SetCustomKey(string key, object value)
        {
            Logger.Debug("Crashlytics", key + " = " + value);
        }

        public virtual void Log(string message)
        {
            Logger.Debug("Crashlytics", message);
        }

        public virtual void SetUserId(string userId)
        {
        }
    }
}
