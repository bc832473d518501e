/*
 * The base view model of every control. It holds bindable looks and layout, and a Command built
 * once in the constructor. The Command wraps Execute with the given delay, and Execute runs the
 * stored action only while the control is enabled and EnableCommand is true. Alias properties
 * (BgColor, IsEnable, Action, CommandExecute) share the fields of the main ones. The setters of
 * IsEnabled and BackgroundColor also notify the alias names. ViewViewModel<T> adds a typed Model
 * and text and unit colours.
 */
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
        private LayoutOptions _horizontalOptions = LayoutOptions.Fill;
        private LayoutOptions _verticalOptions = LayoutOptions.Fill;
        /// <summary>
        /// -1 is Xamarin.Forms' value for no size request, so the view sizes itself until a width
        /// or height is set.
        /// </summary>
        private double _widthRequest = -1;
        private double _heightRequest = -1;
        private Thickness _margin;
        private bool _isSelected;
        private double _opacity = 1;
        private Action _action;

        public ViewViewModel(Action action = null, long delay = 500)
        {
            _action = action;
            // The command is made once, yet a later change to Action still takes effect, because
            // Execute reads _action at tap time.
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
            set
            {
                if (SetProperty(ref _isEnabled, value))
                {
                    // Also notifies the IsEnable alias, so views bound to either name update.
                    OnPropertyChanged(nameof(IsEnable));
                }
            }
        }

        public Color BackgroundColor
        {
            get => _backgroundColor;
            set
            {
                if (SetProperty(ref _backgroundColor, value))
                {
                    OnPropertyChanged(nameof(BgColor));
                }
            }
        }

        public Color BgColor
        {
            get => BackgroundColor;
            set => BackgroundColor = value;
        }

        public bool IsEnable
        {
            get => IsEnabled;
            set => IsEnabled = value;
        }

        /// <summary>Whether a tap runs the action (the view stays enabled either way).</summary>
        public bool EnableCommand { get; set; } = true;

        public LayoutOptions HorizontalOptions
        {
            get => _horizontalOptions;
            set => SetProperty(ref _horizontalOptions, value);
        }

        public LayoutOptions VerticalOptions
        {
            get => _verticalOptions;
            set => SetProperty(ref _verticalOptions, value);
        }

        public double WidthRequest
        {
            get => _widthRequest;
            set => SetProperty(ref _widthRequest, value);
        }

        public double HeightRequest
        {
            get => _heightRequest;
            set => SetProperty(ref _heightRequest, value);
        }

        public Thickness Margin
        {
            get => _margin;
            set => SetProperty(ref _margin, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public double Opacity
        {
            get => _opacity;
            set => SetProperty(ref _opacity, value);
        }

        public ICommand Command { get; set; }

        public Action Action
        {
            // Action and CommandExecute share _action. The setters raise no notification, since
            // the command reads the field only when tapped.
            get => _action;
            set => _action = value;
        }

        public Action CommandExecute
        {
            get => _action;
            set => _action = value;
        }

        /// <summary>
        /// A tap is dropped when the control is disabled or EnableCommand is false, and a null
        /// action does nothing. Subclasses may override this to add checks.
        /// </summary>
        protected virtual void Execute()
        {
            if (IsEnabled && EnableCommand)
            {
                _action?.Invoke();
            }
        }
    }

    public class ViewViewModel<T> : ViewViewModel
    {
        /// <summary>
        /// Protected so that ImageViewModel's TintColor can store into it.
        /// </summary>
        protected Color _tintColor = Color.Default;
        private T _model;
        private Color _textColor = Color.Default;
        private Color _unitColor = Color.Default;

        public ViewViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public T Model
        {
            get => _model;
            set => SetProperty(ref _model, value);
        }

        public Color TextColor
        {
            get => _textColor;
            set => SetProperty(ref _textColor, value);
        }

        /// <summary>The colour of the unit shown after a value (a price's currency...).</summary>
        public Color UnitColor
        {
            get => _unitColor;
            set => SetProperty(ref _unitColor, value);
        }
    }
}
