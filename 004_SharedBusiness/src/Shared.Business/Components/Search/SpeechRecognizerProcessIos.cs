/*
 * iOS variant of the speech handler. It shows a popup while recognition runs and streams partial
 * text into that popup. When recognition finishes, it copies the popup's text into the search box.
 * The popup view model is created in OnSpeechStart, and the update and finish paths dereference
 * it, so a start status must arrive before any other status.
 */
using System;
using Shared.Business.Popups;
using Shared.Core.Dependency;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Business.Components.Search
{
    public class SpeechRecognizerProcessIos : SpeechRecognizerProcessAndroid
	{
		/// <summary>
		/// Holds the live popup state; Model stays null until the first text update arrives.
		/// </summary>
		private LabelViewModel _speechPopupVm;

		public SpeechRecognizerProcessIos(AutoCompleteViewModel vm) : base(vm)
		{
		}

		protected override void SpeechToTextFinalResultRecieved(CallbackStatus status, string recognizedStr)
		{
			switch (status)
			{
				case CallbackStatus.SpeechStart:
					OnSpeechStart();
					break;
				case CallbackStatus.SpeechFinish:
					// The final text goes into the popup model before OnSpeechFinish, because that
					// method reads it from there rather than from recognizedStr.
					SpeechToTextUpdate(recognizedStr);
					Logger.Debug("Speech: case CallbackStatus.SpeechFinish:");
					OnSpeechFinish();
					break;
				case CallbackStatus.SpeechError:
					OnSpeechError();
					break;
				// Partial results only refresh the popup; the search box is left alone until
				// finish.
				case CallbackStatus.TextUpdated:
					Logger.Debug("Speech: case  CallbackStatus.TextUpdated:");
					SpeechToTextUpdate(recognizedStr);
					break;
			}
		}

		protected override async void OnSpeechStart()
		{
			Logger.Debug("Speech:OnSpeechStart");
			ViewModel.SearchText.BorderColor = Color.Red;
			ViewModel.SearchText.TinColor = Color.Red;
			ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5Solid;
			_speechPopupVm = new LabelViewModel(null, 500)
			{
				Text = "...",
				Command = new DelegateCommand(OnSpeechFinish, 500)
			};

			await LfPopupPage.Show(new VoiceRecognizerPopupPage(_speechPopupVm));
		}

		protected override async void OnSpeechFinish()
		{
			Logger.Debug("Speech:OnSpeechFinish");
			ViewModel.SearchText.BorderColor = Color.Transparent;
			ViewModel.SearchText.TinColor = Colors.Primary;
			ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
			ViewModel.MicrophoneIcon.IsEnable = true;
			// If no text update ever arrived, Model is still null and the existing search text is
			// kept.
			if (_speechPopupVm.Model != null) ViewModel.SearchText.Text = _speechPopupVm.Text;
			await LfPopupPage.DismissAsync();
		}

        protected override async void OnSpeechError()
        {
            Logger.Debug("Speech:OnSpeechError");
            ViewModel.SearchText.BorderColor = Color.Transparent;
            ViewModel.SearchText.TinColor = Colors.Primary;
            ViewModel.SearchText.IconFontFamily = FontFamilyCore.FontAwesome5ProLight;
            ViewModel.MicrophoneIcon.IsEnable = true;
            await LfPopupPage.DismissAsync();
        }
		/// <summary>
		/// Sets both Model and Text: Text is shown in the popup, and a non-null Model tells
		/// OnSpeechFinish that text exists.
		/// </summary>
		protected void SpeechToTextUpdate(string args)
		{
			Logger.Debug("Speech:text changed");
			_speechPopupVm.Model = args;
			_speechPopupVm.Text = args;
		}
	}
}
