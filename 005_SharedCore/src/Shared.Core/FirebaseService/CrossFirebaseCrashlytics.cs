using System.Collections.Generic;
using Shared.Core.Log;

namespace Shared.Core.FirebaseService
{
    /// <summary>
    /// The crash reports' context (Firebase Crashlytics): custom keys, breadcrumbs and the user id that go with the next report.
    /// A platform may replace Current with one that sends them; the default keeps them and writes them to the log.
    /// </summary>
    public class CrossFirebaseCrashlytics
    {
        public static CrossFirebaseCrashlytics Current { get; set; } = new CrossFirebaseCrashlytics();

        public IDictionary<string, object> CustomKeys { get; } = new Dictionary<string, object>();

        public IList<string> Logs { get; } = new List<string>();

        public string UserId { get; private set; }

        public virtual void SetCustomKey(string key, object value)
        {
            CustomKeys[key] = value;
            Logger.Debug("Crashlytics", key + " = " + value);
        }

        public virtual void Log(string message)
        {
            Logs.Add(message);
            Logger.Debug("Crashlytics", message);
        }

        public virtual void SetUserId(string userId)
        {
            UserId = userId;
        }
    }
}
