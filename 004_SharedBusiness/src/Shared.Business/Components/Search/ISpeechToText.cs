/*
 * Contract for starting speech recognition and reporting status and text through a settable
 * callback.
 */
using System;

namespace Shared.Business.Components.Search
{
    public interface ISpeechToText
    {
        Action<CallbackStatus, string> Callback { get; set; }

        void StartSpeechToText();
    }
}
