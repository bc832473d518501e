/*
 * Starts speech input for the auto-complete view. The constructor picks the Android or iOS handler
 * based on AndroidVersion.Android. StartSpeechToText resolves the platform ISpeechToText service
 * on its first use, attaches the handler's callback, and begins listening. A failure is logged and
 * never thrown to the caller.
 */
using System;
using Shared.Core;
using Shared.Core.Dependency;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Shared.Business.Popups;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
	public class SpeechToTextProcess
	{
		private ISpeechToText _speechRecognitionInstance;
		private readonly SpeechRecognizerProcessAndroid _speechRecognizerProcess;
		private AutoCompleteViewModel ViewModel { get; set; }

	    public SpeechToTextProcess(AutoCompleteViewModel viewModel)
		{
			ViewModel = viewModel;
			_speechRecognizerProcess = AndroidVersion.Android
				? new SpeechRecognizerProcessAndroid(viewModel)
				: (SpeechRecognizerProcessAndroid)new SpeechRecognizerProcessIos(viewModel);
		}

		public void StartSpeechToText()
		{
			try
			{
				if (_speechRecognitionInstance == null)
				{
					_speechRecognitionInstance = DependencyService.Get<ISpeechToText>();
				}

				// The callback is reassigned on every start, so the recognizer always reports to
				// this instance's handler.
				_speechRecognitionInstance.Callback = _speechRecognizerProcess.SpeechRecognitionCallback;
				_speechRecognitionInstance.StartSpeechToText();
			}
			catch (Exception e)
			{
				Logger.Debug("Speech:OpenSpeechRecognizeDialog", e.Message);
			}
		}
	}
}
