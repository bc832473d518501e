using System;
using Shared.Core.Dependency;

[assembly: Xamarin.Forms.Dependency(typeof(SmsRetriever))]

namespace Shared.Core.Dependency
{
    /// <summary>Reads the one-time code from the SMS the phone receives (Android's SMS user consent API).</summary>
    public interface IListenToSmsRetriever
    {
        /// <summary>Listens for the code's SMS; the callback gets (true, message) when the user lets the app read one.</summary>
        void RegisterSmsUserConsentApi(Action<bool, string> onMessage);

        void UnregisterSmsUserConsentApi();
    }

    /// <summary>The default retriever: a phone without the consent API gives no message.</summary>
    public class SmsRetriever : IListenToSmsRetriever
    {
        public void RegisterSmsUserConsentApi(Action<bool, string> onMessage)
        {
        }

        public void UnregisterSmsUserConsentApi()
        {
        }
    }

    public interface IVibrator
    {
        /// <summary>Vibrates for the given time (seconds).</summary>
        void Play(int time);

        void Stop();
    }
}
