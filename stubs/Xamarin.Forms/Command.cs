// Stand-in for Xamarin.Forms: commands.
using System;
using System.Reflection;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class Command : ICommand
    {
        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;

        public Command(Action<object> execute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public Command(Action execute) : this(o => execute())
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
        }

        public Command(Action<object> execute, Func<object, bool> canExecute) : this(execute)
        {
            this.canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
        }

        public Command(Action execute, Func<bool> canExecute) : this(o => execute(), o => canExecute())
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
            if (canExecute == null)
                throw new ArgumentNullException(nameof(canExecute));
        }

        /// <summary>
        /// This stub never raises CanExecuteChanged and has no ChangeCanExecute, which is the
        /// Xamarin.Forms method that raises it.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);

        public void Execute(object parameter) => execute(parameter);
    }

    public sealed class Command<T> : Command
    {
        public Command(Action<T> execute) : base(o =>
        {
            if (IsValidParameter(o))
                execute((T)o);
        })
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
        }

        public Command(Action<T> execute, Func<T, bool> canExecute) : base(o =>
        {
            if (IsValidParameter(o))
                execute((T)o);
        }, o => IsValidParameter(o) && canExecute((T)o))
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
            if (canExecute == null)
                throw new ArgumentNullException(nameof(canExecute));
        }

        static bool IsValidParameter(object o)
        {
            if (o != null)
                return o is T;
            var t = typeof(T);
            return !t.GetTypeInfo().IsValueType || Nullable.GetUnderlyingType(t) != null;
        }
    }
}
