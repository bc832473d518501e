/*
 * ICommand implementations that run an action with the parameter cast to T, skip it when the
 * optional predicate refuses, and drop a repeat within the given milliseconds. The non-generic
 * DelegateCommand adapts parameterless actions and predicates to the object form.
 */
using System;
using System.Windows.Input;

namespace Shared.Core.MVVM
{
    /// <summary>A command that ignores a second execution within its delay (a double tap).</summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;
        private readonly long _delay;
        /// <summary>
        /// Starts at MinValue so the first execution always passes the delay check.
        /// </summary>
        private DateTime _lastExecute = DateTime.MinValue;

        public DelegateCommand(Action<T> execute, long delay = 0)
        {
            _execute = execute;
            _delay = delay;
        }

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute, long delay = 0) : this(execute, delay)
        {
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(Cast(parameter));
        }

        public void Execute(object parameter)
        {
            if (_execute == null || !CanExecute(parameter))
            {
                return;
            }

            var now = DateTime.UtcNow;
            // The window starts at the last run that went through. With a delay of 500, taps at 0,
            // 300 and 600 ms run at 0 and 600.
            if (_delay > 0 && (now - _lastExecute).TotalMilliseconds < _delay)
            {
                return;
            }

            // Recorded before the action runs, so a call to Execute made from inside the action
            // within the delay is dropped too.
            _lastExecute = now;
            _execute(Cast(parameter));
        }

        private static T Cast(object parameter)
        {
            // A parameter of another type, or null, becomes default(T), for example 0 for int.
            return parameter is T t ? t : default;
        }
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute, long delay = 0) : base(_ => execute?.Invoke(), delay)
        {
        }

        public DelegateCommand(Action<object> execute, long delay = 0) : base(execute, delay)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute, long delay = 0) : base(_ => execute?.Invoke(), _ => canExecute == null || canExecute(), delay)
        {
        }
    }
}
