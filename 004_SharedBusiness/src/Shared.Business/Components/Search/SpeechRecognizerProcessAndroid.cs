/*
 * Turns speech-recognizer status callbacks into changes on the search box of an
 * AutoCompleteViewModel. The constructor points SpeechRecognitionCallback at the dispatcher, and
 * SpeechToTextProcess hands that delegate to the platform recognizer. On start the box turns red.
 * On finish or error its styling is restored and the microphone is enabled again.
 */
using System;
using Shared.Core.Dependency;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public class SpeechRecognizerProcessAndroid
	{
		/// <summary>
		/// Set in the constructor; a virtual dispatcher override in a subclass takes effect through
		/// this same delegate.
		/// </summary>
		public Action<CallbackStatus, string> SpeechRecognitionCallback;
		protected AutoCompleteViewModel ViewModel;

		public SpeechRecognizerProcessAndroid(AutoCompleteViewModel vm)
		{
			ViewModel = vm;
			SpeechRecognitionCallback = SpeechToTextFinalResultRecieved;
		}

		/// <summary>
		/// Only the final result writes text here, and the text is set before the styling is reset.
		/// Statuses not listed, such as TextUpdated, are ignored.
		/// </summary>
		protected virtual void SpeechToTextFinalResultRecieved(CallbackStatus status, string recognizedStr)
		{
			switch (status)
			{
				case CallbackStatus.SpeechStart:
					OnSpeechStart();
					break;
				case CallbackStatus.SpeechFinish:
					Logger.Debug("Speech: case CallbackStatus.SpeechFinish:");
					ViewModel.SearchText.Text = recognizedStr;
					OnSpeechFinish();
					break;
				case CallbackStatus.SpeechError:
					OnSpeechError();
					break;
			}
		}

        protected virtual async void OnSpeechStart()
        {
            Logger.Debug("Speech:OnSpeechStart");
            ViewModel.SearchText.BorderColor = Color.Red;
            ViewModel.SearchText.TinColor = Color.Red;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5Solid;
        }

        /// <summary>
        /// Any exception while restoring the box is caught and logged, so a finish callback never
        /// propagates an error.
        /// </summary>
        protected virtual async void OnSpeechFinish()
        {
			try
			{
				Logger.Debug("Speech:OnSpeechFinish");
				ViewModel.SearchText.BorderColor = Color.Transparent;
				ViewModel.SearchText.TinColor = Colors.Primary;
				ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
				ViewModel.MicrophoneIcon.IsEnable = true;
			}
			catch (Exception e)
			{
				Logger.Debug("OnSpeechFinish :EXCEPTION ", e.Message);
			}
        }

        protected virtual async void OnSpeechError()
        {
            Logger.Debug("Speech:OnSpeechError");
            ViewModel.SearchText.BorderColor = Color.Transparent;
            ViewModel.SearchText.TinColor = Colors.Primary;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
            ViewModel.MicrophoneIcon.IsEnable = true;
            // The error path also dismisses any open popup, which the finish path here does not
            // do.
            await LfPopupPage.DismissAsync();
        }
	}
}
