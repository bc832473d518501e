/*
 * Shows one alert banner, keeping its message, visibility and colors as bindable properties while
 * an AlertViewModelManager holds the queued alert models and picks which is active.
 * Show(alertModel) hands a model to the manager and displays whatever the manager returns. Show()
 * displays the manager's highest-priority entry again. Hide(priority) removes one entry and then
 * either shows the message the manager returns or hides the banner. When the manager is null, the
 * lookups yield null and ShowText hides the banner.
 */
using Shared.Core.Log;
using Shared.Core.MVVM;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;

namespace Shared.Core.Widget
{
    public partial class AlertViewModel : BindableBase
    {
        private bool _isVisible;
        private string _msg;
        public string Msg
        {
            get => _msg;
            set => SetProperty(ref _msg, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }
        public Color BgColor
        {
            get { return _bgColor; }
            set { SetProperty(ref _bgColor, value); }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set { SetProperty(ref _textColor, value); }
        }

        public bool EnableCommand { get; set; }

        [JsonIgnore]
        public DelegateCommand Command { get; set; }

        public int Priority { get; set; }


        public AlertViewModelManager AlertViewModelManager { get; set; }

        private void ActionCommandExecute()
        {
            if (!EnableCommand)
            {
                return;
            }
            // This runs the action of the manager's currently active model, not an action stored
            // here; a null Active or CommandExecute does nothing.
            AlertViewModelManager.Active?.CommandExecute?.Invoke();
        }

        public void Show(AlertModel alertModel, bool isLogMessage = true)
        {
            // A null or blank message returns early, so neither the manager nor the current
            // display changes.
            if (alertModel is null || string.IsNullOrWhiteSpace(alertModel.Msg))
            {
                return;
            }

            // The displayed model is whatever SetAlertModel returns, which need not be alertModel
            // itself.
            var active = AlertViewModelManager?.SetAlertModel(alertModel);
            ShowText(active, isLogMessage);
        }

        public void Show(bool isLogMessage = true)
        {
            var active = AlertViewModelManager?.GetActiveHightPriority();
            ShowText(active, isLogMessage);
        }

        public AlertModel GetActiveHightPriority()
        {
            return AlertViewModelManager?.GetActiveHightPriority();
        }

        private void ShowText(AlertModel active, bool isLogMessage)
        {
            if (active is null || string.IsNullOrWhiteSpace(active.Msg))
            {
                IsVisible = false;
                return;
            }

            Msg = active.Msg;

            if (isLogMessage)
            {
                Logger.WriteFile($"AlertLayout: {Msg}");
            }

            // Color.Default on the model means "keep the current color", so a color from an
            // earlier alert stays in place.
            if (active.TextColor != Color.Default)
            {
                TextColor = active.TextColor;
            }
            if (active.BgColor != Color.Default)
            {
                BgColor = active.BgColor;
            }

            IsVisible = true;
        }

        public AlertModel Get(Enum priority)
        {
            return AlertViewModelManager?.Get(priority);
        }

        public void SetText(string msg)
        {
            Msg = msg;

            // The text changes and the manager is emptied, but IsVisible is left as it was.
            AlertViewModelManager?.Clear();

        }

        private void Hide()
        {
            // When already hidden, the manager's Deactive is skipped.
            if (!IsVisible)
            {
                return;
            }
            AlertViewModelManager?.Deactive();
            IsVisible = false;
        }

        public void Hide(Enum priority)
        {
            var alertModel = AlertViewModelManager?.Remove(priority);
            // A null result hides the banner. Otherwise only the message is replaced, and the
            // colors and visibility stay as they are.
            if (alertModel is null)
            {
                Hide();
            }
            else
            {
                Msg = alertModel.Msg;
            }
        }

        public void Clear()
        {
            Hide();

            AlertViewModelManager?.Clear();
        }
    }
}
