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

    /// <summary>The default retriever: a phone without the consent API gives no message; a host or test may hand one over with Receive.</summary>
    public class SmsRetriever : IListenToSmsRetriever
    {
        private Action<bool, string> _onMessage;

        public bool IsListening => _onMessage != null;

        public void RegisterSmsUserConsentApi(Action<bool, string> onMessage) => _onMessage = onMessage;

        public void UnregisterSmsUserConsentApi() => _onMessage = null;

        public void Receive(string message) => _onMessage?.Invoke(!string.IsNullOrEmpty(message), message);
    }

    public interface IVibrator
    {
        /// <summary>Vibrates for the given time (seconds).</summary>
        void Play(int time);

        void Stop();
    }
}
