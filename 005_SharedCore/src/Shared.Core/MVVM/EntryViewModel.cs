using System;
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

    public class EntryViewModel<TModel> : LabelViewModel<string, TModel>
    {
        private string _placeholder;
        private bool _isFocused;
        private int _maxLength = int.MaxValue;
        private Keyboard _keyboard = Keyboard.Default;
        private bool _isPassword;
        private EntryFormatType _formatType;

        public EntryViewModel(Action action = null, long delay = 500) : base(action, delay)
        {
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Text))
                {
                    TextChangeExecute?.Invoke(Text);
                }
            };
        }

        /// <summary>Called with the new text each time the text changes.</summary>
        public Action<string> TextChangeExecute { get; set; }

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
