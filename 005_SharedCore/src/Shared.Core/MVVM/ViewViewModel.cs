using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    /// <summary>The view model of one control: visible, enabled, tappable (a second tap within the delay is ignored).</summary>
    public class ViewViewModel : BindableBase
    {
        private bool _isVisible = true;
        private bool _isEnabled = true;
        private Color _backgroundColor = Color.Default;
        private Action _action;

        public ViewViewModel(Action action = null, long delay = 500)
        {
            _action = action;
            Command = new DelegateCommand(Execute, delay);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public Color BackgroundColor
        {
            get => _backgroundColor;
            set => SetProperty(ref _backgroundColor, value);
        }

        public ICommand Command { get; protected set; }

        public Action Action
        {
            get => _action;
            set => _action = value;
        }

        protected virtual void Execute()
        {
            if (IsEnabled)
            {
                _action?.Invoke();
            }
        }
    }

    public class ViewViewModel<T> : ViewViewModel
    {
        private T _model;

        public ViewViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public T Model
        {
            get => _model;
            set => SetProperty(ref _model, value);
        }
    }
}
