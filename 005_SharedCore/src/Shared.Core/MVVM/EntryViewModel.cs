/*
 * Builds entry view models on LabelViewModel. Text arrives through TextChangeCommand or the Text
 * property, and each Text change notification runs OnTextChanged, which calls TextChangeExecute
 * either at once or after a debounce pause. Subclasses add required-field validation with an error
 * state, and a nullable date with a Unix-seconds conversion. FormatMoney writes the formatted
 * amount back into Text, which itself counts as a further text change.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Shared.Core.MVVM
{
    public enum EntryFormatType
    {
        Text,
        Number,
        Money,
        Phone
    }

    public partial class EntryViewModel<TModel> : LabelViewModel<string, TModel>
    {
        private string _placeholder;
        private bool _isFocused;
        /// <summary>
        /// No length limit by default.
        /// </summary>
        private int _maxLength = int.MaxValue;
        private Keyboard _keyboard = Keyboard.Default;
        private bool _isPassword;
        private EntryFormatType _formatType;

        /// <summary>
        /// The source of the pending debounce wait; it is replaced on each change, so only the
        /// latest wait can finish.
        /// </summary>
        private CancellationTokenSource _debounce;

        public EntryViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
            TextChangeCommand = new Command<string>(text => Text = text);
            // Subscribed in the constructor so that every later Text change, from code or from the
            // view, reaches OnTextChanged.
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Text))
                {
                    OnTextChanged();
                }
            };
        }

        /// <summary>Called with the new text each time the text changes (once the typing pauses, with a debounce).</summary>
        public Action<string> TextChangeExecute { get; set; }

        /// <summary>The command a view runs on its TextChanged event, with the text: by default it takes the text in.</summary>
        public ICommand TextChangeCommand { get; set; }

        /// <summary>How long the typing must pause before TextChangeExecute runs; 0 runs it at each change.</summary>
        public int DebounceMilliseconds { get; set; }

        /// <summary>Shows the typed amount as money ("200.000") and gives its value.</summary>
        public double FormatMoney(string text)
        {
            var value = Utilities.Utils.ParseMoney(text);
            // Zero or negative amounts clear the text, yet the parsed value is still returned.
            var formatted = value > 0 ? Utilities.Utils.FormatNumber(value) : string.Empty;
            // Writing only on a difference avoids a further change notification, and debounce,
            // when the text is already formatted.
            if (Text != formatted)
            {
                Text = formatted;
            }
            return value;
        }

        private async void OnTextChanged()
        {
            // With no debounce, the callback runs synchronously on the thread that changed Text.
            if (DebounceMilliseconds <= 0)
            {
                TextChangeExecute?.Invoke(Text);
                return;
            }

            // Cancelling the previous wait ends it with TaskCanceledException. With 300 ms and
            // changes to "a", "ab" and "abc" at 0, 100 and 200 ms, only the last wait completes,
            // at 500 ms.
            _debounce?.Cancel();
            var debounce = _debounce = new CancellationTokenSource();
            try
            {
                await Task.Delay(DebounceMilliseconds, debounce.Token);
            }
            catch (TaskCanceledException)
            {
                return;
            }

            // Text is read when the callback runs on the main thread, so it passes the latest
            // value.
            Device.BeginInvokeOnMainThread(() => TextChangeExecute?.Invoke(Text));
        }

        public bool IsPassword
        {
            get => _isPassword;
            set => SetProperty(ref _isPassword, value);
        }

        public EntryFormatType FormatType
        {
            get => _formatType;
            set => SetProperty(ref _formatType, value);
        }

        public string Placeholder
        {
            get => _placeholder;
            set => SetProperty(ref _placeholder, value);
        }

        public bool IsFocused
        {
            get => _isFocused;
            set => SetProperty(ref _isFocused, value);
        }

        public int MaxLength
        {
            get => _maxLength;
            set => SetProperty(ref _maxLength, value);
        }

        public Keyboard Keyboard
        {
            get => _keyboard;
            set => SetProperty(ref _keyboard, value);
        }
    }

    public class EntryViewModel : EntryViewModel<object>
    {
        public EntryViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        /// <summary>
        /// A shortcut for a debounced entry; it passes no action and a delay of 500 to the base.
        /// </summary>
        public EntryViewModel(int debounceMilliseconds) : base(null, 500)
        {
            DebounceMilliseconds = debounceMilliseconds;
        }
    }

    /// <summary>An entry that must be filled: IsError and ErrorText tell what is wrong.</summary>
    public class EntryRequireViewModel<TModel> : EntryViewModel<TModel>
    {
        private bool _isError;
        private string _errorText;
        private bool _isRequiredInput;

        public EntryRequireViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        public bool IsError
        {
            get => _isError;
            set => SetProperty(ref _isError, value);
        }

        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        public bool IsRequiredInput
        {
            get => _isRequiredInput;
            set => SetProperty(ref _isRequiredInput, value);
        }

        /// <summary>
        /// Whitespace-only text counts as empty. The error text is set only while the entry is
        /// invalid and is cleared on success.
        /// </summary>
        public bool Validate(string error = null)
        {
            IsError = string.IsNullOrWhiteSpace(Text);
            ErrorText = IsError ? error : null;
            return !IsError;
        }
    }

    public class EntryRequireViewModel : EntryRequireViewModel<object>
    {
        public EntryRequireViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }
    }

    public class EntryDateTimeViewModel : EntryRequireViewModel
    {
        private DateTime? _dateTime;

        public EntryDateTimeViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
        }

        /// <summary>
        /// The property has the same name as the type, so the class writes System.DateTime for the
        /// type. For GetCurrentSeconds, a value of Local or Unspecified kind is converted with the
        /// machine's offset by DateTimeOffset.
        /// </summary>
        public DateTime? DateTime
        {
            get => _dateTime;
            set => SetProperty(ref _dateTime, value);
        }

        /// <summary>Whether a date was chosen.</summary>
        public bool IsAvailableDateTime() => DateTime.HasValue && DateTime.Value > System.DateTime.MinValue;

        /// <summary>The chosen date as Unix seconds (UTC), 0 when none was chosen.</summary>
        public long GetCurrentSeconds() => IsAvailableDateTime() ? new DateTimeOffset(DateTime.Value).ToUnixTimeSeconds() : 0L;
    }
}
