/*
 * Holds the state of a page whose content loads asynchronously: one WaitViewState value, an error
 * text and a pull-to-refresh flag. The Set* methods change WaitState and ErrorMessage together.
 * Retry goes back to Wait and calls OnCreateView again. A refresh runs the overridable
 * RefreshRequest between setting IsRefreshing to true and back to false.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Core.MVVM
{
    /// <summary>A page view model whose content waits for data: waiting, success, no result, error.</summary>
    public partial class WaitViewViewModel : ViewModel
    {
        /// <summary>
        /// Starts as None, so neither IsWaiting nor IsSuccess is true until a Set* method runs.
        /// </summary>
        private WaitViewState _waitState = WaitViewState.None;
        private string _errorMessage;
        private bool _isRefreshing;

        public WaitViewViewModel()
        {
            RetryErrorCommand = new DelegateCommand(RetryErrorExecute, 500);
            RefreshCommand = new DelegateCommand(RefreshExecuteMethod);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        /// <summary>Pull to refresh: runs RefreshRequest while IsRefreshing.</summary>
        public ICommand RefreshCommand { get; protected set; }

        public WaitViewState WaitState
        {
            get => _waitState;
            set => SetProperty(ref _waitState, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public ICommand RetryErrorCommand { get; protected set; }

        public bool IsWaiting => WaitState == WaitViewState.Wait;

        public bool IsSuccess => WaitState == WaitViewState.Success;

        public virtual void SetWaiting()
        {
            WaitState = WaitViewState.Wait;
        }

        public virtual void SetSuccess()
        {
            WaitState = WaitViewState.Success;
        }

        public virtual void SetNoResult(string message = null)
        {
            // Unlike SetError, there is no default text here, so a null message leaves
            // ErrorMessage null. Both methods set the message before the state, so the message is
            // already in place when WaitState changes.
            ErrorMessage = message;
            WaitState = WaitViewState.NoResult;
        }

        public virtual void SetError(string message = null)
        {
            // A blank or whitespace-only message falls back to the generic error text.
            ErrorMessage = string.IsNullOrWhiteSpace(message) ? Strings.ErrorViewDescription : message;
            WaitState = WaitViewState.Error;
        }

        public virtual void SetNotNetwork()
        {
            SetError(Strings.NotNetwork);
        }

        public void RefreshComplete()
        {
            IsRefreshing = false;
        }

        protected virtual Task RefreshRequest()
        {
            // The base version completes at once, so a refresh only turns IsRefreshing on and off.
            return Task.CompletedTask;
        }

        protected async void RefreshExecuteMethod()
        {
            await DoRefresh();
        }

        protected async Task DoRefresh()
        {
            IsRefreshing = true;
            try
            {
                await RefreshRequest();
            }
            finally
            {
                // Set in finally so the refresh indicator is cleared even when RefreshRequest
                // throws; the exception still reaches the caller.
                IsRefreshing = false;
            }
        }

        protected virtual void RetryErrorExecute()
        {
            SetWaiting();
            OnCreateView();
        }
    }
}
