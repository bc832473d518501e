/*
 * Binds a page to a demo view model that drives a wait layout through its states, with a list that
 * can refresh and load more. The constructor seeds six items, wires the three commands and starts
 * Init. Init waits five seconds between steps and moves WaitViewState from Loading to NoResult,
 * then Error, then Success, logging each step. Load-more appends at most three items after a
 * delay, up to the cap in _totalItems. Refresh appends ten items at once and holds IsRefreshing
 * for three seconds.
 */
using System;
using System.Collections.ObjectModel;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.ZDeveloper.UI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitLayoutPage: LfContentPage
    {
        public WaitLayoutPage()
        {
            InitializeComponent();
            
            BindingContext = new ZWaitLayoutViewModel();

        }
    }

    public class ZWaitLayoutViewModel : ViewModel
    {
        private ObservableCollection<Tuple<string>> _articles;

        public ObservableCollection<Tuple<string>> Articles
        {
            get => _articles;
            set => SetProperty(ref _articles, value);
        }

        /// <summary>
        /// The starting value of Loading is what the view shows for the first five seconds, until
        /// Init changes it.
        /// </summary>
        private WaitViewState _waitViewState = WaitViewState.Loading;

        public WaitViewState WaitViewState
        {
            get => _waitViewState;
            set => SetProperty(ref _waitViewState, value);
        }

        private bool _isRefreshing;

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        private bool _isBusy;

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public DelegateCommand RetryErrorCommand { get; set; }

        public DelegateCommand RefreshCommand { get; set; }

        public DelegateCommand<object> LoadMoreItemsCommand { get; set; }

        /// <summary>
        /// Only load-more respects this cap. Refresh can push Articles past it, for example from 16
        /// items to 26.
        /// </summary>
        private int _totalItems = 20;


        public ZWaitLayoutViewModel()
        {
            Articles = new ObservableCollection<Tuple<string>>() {
                new Tuple<string>("1"),
                new Tuple<string>("2"),
                new Tuple<string>("3"),
                new Tuple<string>("4"),
                new Tuple<string>("5"),
                new Tuple<string>("6"),
            };

            RetryErrorCommand = new DelegateCommand(
                RetryErrorExecuteMethod, 500);

            RefreshCommand = new DelegateCommand(
                RefreshExecuteMethod, 500);

            LoadMoreItemsCommand = new DelegateCommand<object>(
                LoadMoreItemsExecuteMethod,
                CanLoadMoreItems, 500);
            Init();
        }

        private async void LoadMoreItemsExecuteMethod(object obj)
        {
            // IsBusy stays true for the whole delay, so the view can show its busy indicator while
            // items are pending.
            IsBusy = true;

            await System.Threading.Tasks.Task.Delay(2500);

            var prevCount = Articles.Count;
            // This clamps the add to the cap. From 18 items, 18 + 3 = 21 is not below 20, so it
            // adds 20 − 18 = 2. From 17 items, 17 + 3 = 20 is also not below 20, so it adds 3,
            // reaching 20.
            var addCount = prevCount + 3 < _totalItems ? 3 : _totalItems - prevCount;

            for (var i = 0; i < addCount; i++)
            {
                // Count grows with each add and i is added on top. Starting from 6 items, the
                // labels are "6", "8" and "10".
                Articles.Add(new Tuple<string>($"{Articles.Count + i}"));
            }

            IsBusy = false;
        }

        private bool CanLoadMoreItems(object obj)
        {
            // Once 20 or more items are present, whether by load-more or refresh, the command
            // reports it cannot run.
            if (Articles.Count >= _totalItems)
            {
                return false;
            }

            return true;
        }

        private async void RefreshExecuteMethod()
        {
            IsRefreshing = true;

            for (var i = 0; i < 10; i++)
            {
                // These adds happen before the delay, so the new items appear while the refresh
                // indicator is still showing.
                Articles.Add(new Tuple<string>($"{Articles.Count + i}"));
            }

            await System.Threading.Tasks.Task.Delay(3000);

            IsRefreshing = false;
        }


        private void RetryErrorExecuteMethod()
        {
            Toast.Show("Thực hiện lại request");
        }

        public async void Init()
        {
            OnCreateView();

            // Each five-second wait lets the view show one state before Init moves to the next.
            await System.Threading.Tasks.Task.Delay(5000);

            WaitViewState = WaitViewState.NoResult;

            Core.Log.Logger.Debug($@"OnCreateView ==WaitViewState.NoResult");

            await System.Threading.Tasks.Task.Delay(5000);

            WaitViewState = WaitViewState.Error;

            Core.Log.Logger.Debug($@"OnCreateView ==WaitViewState.Error");

            await System.Threading.Tasks.Task.Delay(5000);

            WaitViewState = WaitViewState.Success;

            Core.Log.Logger.Debug($@"OnCreateView ==WaitViewState.Success");
        }
    }
}
