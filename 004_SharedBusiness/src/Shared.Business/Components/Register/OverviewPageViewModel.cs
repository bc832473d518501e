/*
 * Drives an onboarding carousel: it fetches overview items, shows them one at a time and opens the
 * permission page when the user skips or passes the last item. GetList fills DataSet and sets
 * IsCompleteRequest, which lets a polling loop start auto-advancing. The next and previous
 * commands and taps all end in ItemTappedExecute, which keeps _currentIndex, CurrentItem and the
 * single active item in step. The loop and the commands share _isBackGroundTaskReady, so a manual
 * move restarts the auto-advance delay, and SkipExecute sets _isCanceled to stop the loop.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Shared.Connect.Http;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Shared.Core.Resources;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Register
{
    public class OverviewPageViewModel : WaitListViewViewModel<OverviewItemViewModel>
    {
        public ICommand SkipCommand { get; set; }

        private OverviewItemViewModel _currentItem;

        public OverviewItemViewModel CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value, nameof(CurrentItem));
        }
        private bool _isCanceled;
        private bool _isBackGroundTaskReady;
        
        public ICommand NextTabCommand { get; set; }

        public ICommand PreviousTabCommand { get; set; }

        /// <summary>
        /// Position of CurrentItem in DataSet; starts at 0 to match the first item that GetList
        /// activates.
        /// </summary>
        private int _currentIndex;

        private bool _isCompleteRequest;

        public bool IsCompleteRequest
        {
            get => _isCompleteRequest;
            set => SetProperty(ref _isCompleteRequest, value, nameof(IsCompleteRequest));
        }

        public OverviewPageViewModel()
        {
            NextTabCommand = new DelegateCommand(() =>
            {
                // Clearing the flag before moving makes the loop wait a full two ticks before its
                // next auto-advance, even when the move ends the carousel.
                _isBackGroundTaskReady = false;
                NextTabExecute();
            }, 500);
            PreviousTabCommand = new DelegateCommand(() =>
            {
                _isBackGroundTaskReady = false;
                PreviousTabExecute();
            }, 500);
            SkipCommand = new DelegateCommand(SkipExecute, 500);
        }

        public override bool OnBackButtonPressed()
        {
            return true;
        }

        public override void OnCreateView()
        {
            // GetList returns at its first await, so the page is marked complete and the loop is
            // started before any data arrives; the loop idles until IsCompleteRequest is set.
            GetList();
            WaitState = WaitViewState.SubmitCompleted;
            BackgroundMethod();
        }

        /// <summary>
        /// Ticks every 2 seconds; after the list loads, one tick arms the ready flag and the next
        /// advances, so with no input each item shows for about 4 seconds. Any item change clears
        /// the flag and restarts that count.
        /// </summary>
        private async void BackgroundMethod()
        {
            _isCanceled = false;
            while (true)
            {
                await Task.Delay(2000);
                if (_isCanceled) break;
                if (!IsCompleteRequest) continue;
                if (_isBackGroundTaskReady)
                {
                    NextTabExecute();
                    continue;
                }

                _isBackGroundTaskReady = true;
            }
        }

        private async void GetList()
        {
            await new GetOverviewController()
                .OnSubscribe(new GetOverviewRequest())
                .OnError((i, response) =>
                {
                    SkipExecute();
                })
                .OnComplete(response =>
                {
                    WaitState = WaitViewState.SubmitCompleted;
                    // Falls back to the default items from PageMap when the response has none; if
                    // those are empty too, the carousel is skipped.
                    if (response.Overviews.Empty())
                    {
                        response.Overviews = PageMap.NavigationNextPage.GetOverviewItemDefault();
                        if (response.Overviews.Empty())
                        {
                            SkipExecute();
                            return;
                        }
                    }

                    DataSet = response.Overviews.Select(x => new OverviewItemViewModel(x)
                    {
                        IsActive = false
                    }).ToObservableCollection();
                    // Set before CurrentItem so the loop can begin; indexing DataSet[0] relies on
                    // the empty case having returned above.
                    IsCompleteRequest = true;
                    CurrentItem = DataSet[0];
                    CurrentItem.IsActive = true;
                });
        }

        private void SkipExecute()
        {
            _isCanceled = true;
            PageMap.ShowPermissionPage();
        }

        private void PreviousTabExecute()
        {
            // At the first item, going back does nothing; there is no wrap-around.
            if (_currentIndex <= 0) return;
            _currentIndex--;
            ItemTappedExecute(DataSet[_currentIndex]);
        }

        private ObservableCollection<OverviewItemViewModel> GetLoadDefault() => new ObservableCollection<OverviewItemViewModel>()
        {
            new OverviewItemViewModel()
            {
                DisplayImage = "OnBoarding_05.png",
                Title = Strings.BoardingTitle5,
                IsActive = true
            },
            new OverviewItemViewModel()
            {
                Title = Strings.BoardingTitle4,
                DisplayImage = "OnBoarding_04.png"
            },
            new OverviewItemViewModel()
            {
                Title = Strings.BoardingTitle3,
                DisplayImage = "OnBoarding_03.png"
            },
            new OverviewItemViewModel()
            {
                Title = Strings.BoardingTitle2,
                DisplayImage = "OnBoarding_02.png"
            },
            new OverviewItemViewModel()
            {
                Title = Strings.BoardingTitle1,
                DisplayImage = "OnBoarding_01.png"
            }
        };

        private async void NextTabExecute()
        {
            // Example: with 3 items, index 2 is the last, so a next move from there calls
            // SkipExecute instead of advancing.
            if (_currentIndex < DataSet.Count - 1)
            {
                _currentIndex++;
                ItemTappedExecute(DataSet[_currentIndex]);
            }
            else
            {
                SkipExecute();
            }
        }

        public override void ItemTappedExecute(OverviewItemViewModel t)
        {
            // Tapping the item that is already active changes nothing, including the auto-advance
            // timing.
            if (t.IsActive) return;
            // Clearing every item first leaves exactly one active item after the next lines.
            DataSet.ForEach(e => { e.IsActive = false; });
            _currentIndex = DataSet.IndexOf(t);
            t.IsActive = true;
            CurrentItem = t;
            _isBackGroundTaskReady = false;
        }
    }
}
