// Stand-in for Xamarin.CommunityToolkit: a command that runs an asynchronous delegate.
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.CommunityToolkit.ObjectModel
{
    public class AsyncCommand : ICommand
    {
        readonly Func<Task> execute;

        public AsyncCommand(Func<Task> execute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers added here are dropped and never raised in this stub, unlike the toolkit's
            // AsyncCommand, which keeps them and raises them when RaiseCanExecuteChanged is
            // called.
            add { }
            remove { }
        }

        public bool CanExecute(object parameter) => true;

        public async void Execute(object parameter) => await execute();
    }
}
