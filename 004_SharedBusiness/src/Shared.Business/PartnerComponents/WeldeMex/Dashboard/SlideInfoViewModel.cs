/*
 * Auto-advances a carousel of bonus items. A timer fires every sliderTime seconds and, on the main
 * thread, moves the carousel to the next item, wrapping to the first. Manual position changes
 * restart the countdown, and a flag tells the timer's own moves apart from manual ones. Appearing
 * and disappearing toggle a cancel flag that skips ticks, Stop disposes the timer, and Start must
 * be called before any tick happens.
 */
using System;
using System.Timers;
using Shared.Business.Form;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public class SlideInfoViewModel : ListViewViewModel<DashboardBonusViewModel>
    {
        private double _carouselWidth, _carouselHeight;
        private bool _isCanceled;
        /// <summary>
        /// Set just before a timer-driven move, so the next ResetTimerExecute call clears it and
        /// returns instead of restarting the countdown.
        /// </summary>
        private bool _isAuto;
        
        private CarouselView _carouselView;
        public CarouselView CarouselView
        {
            get => _carouselView;
            set => SetProperty(ref _carouselView, value);
        }
        
        public double CarouselWidth
        {
            get => _carouselWidth;
            set => SetProperty(ref _carouselWidth, value);
        }
        
        public double CarouselHeight
        {
            get => _carouselHeight;
            set => SetProperty(ref _carouselHeight, value);
        }
        
        private DelegateCommand<DashboardBonusViewModel> _onTapCommand;
        public DelegateCommand<DashboardBonusViewModel> OnTapCommand
        {
            get => _onTapCommand;
            set => SetProperty(ref _onTapCommand, value);
        }
        
        private readonly System.Timers.Timer _timer;
        private DelegateCommand _onPositionChangedCommand;

        public DelegateCommand OnPositionChangedCommand
        {
            get => _onPositionChangedCommand;
            set => SetProperty(ref _onPositionChangedCommand, value);
        }

        public SlideInfoViewModel(int sliderTime)
        {
            OnTapCommand = new DelegateCommand<DashboardBonusViewModel>(t =>
            {
                PageMap.ShowWebView(new WebViewPageParams
                {
                    Title = Strings.PromotionInfo,
                    Header = t.Name,
                    WebUrl = t.LinkAdvertise,
                });
            }, 500);

            // Interval is in milliseconds, so a sliderTime of 5 gives 5000 ms; a sliderTime of
            // zero or less makes the Interval setter throw.
            _timer = new System.Timers.Timer
            {
                Interval = sliderTime * 1000
            };
            _timer.Elapsed += TimerOnElapsed;
            OnPositionChangedCommand = new DelegateCommand(ResetTimerExecute, 500);
        }

        private void ResetTimerExecute()
        {
            if (_isAuto)
            {
                _isAuto = false;
                return;
            }
            // Stopping and then starting restarts the countdown, which gives a full interval after
            // a manual change.
            _timer.Stop();
            _timer.Start();
        }

        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the cancel and data state are checked again on
        /// the main thread before the move.
        /// </summary>
        private void TimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            if (_isCanceled)
            {
                return;
            }
            if (CarouselView != null && DataSet is { Count: > 0 })
            {
                UpdateCarousel();
            }
        }

        public void Start()
        {
            _timer.Start();
        }
        
        private void UpdateCarousel()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (_isCanceled || CarouselView == null || DataSet == null || DataSet.Count <= 0)
                {
                    return;
                }
                _isAuto = true;
                // With 3 items, position 2 becomes (2+1)%3 = 0, which wraps back to the first
                // item.
                CarouselView.Position = (CarouselView.Position + 1) % DataSet.Count;
            });
        }
        
        public void Stop()
        {
            _isCanceled = true;
            // Close disposes the timer, so Resume only clears the flag and this instance cannot
            // tick again.
            _timer.Close();
        }

        private void Pause()
        {
            // The timer keeps firing, and its ticks are dropped until Resume clears the flag.
            _isCanceled = true;
        }
        
        private void Resume()
        {
            _isCanceled = false;
        }
        
        public override void OnAppearView()
        {
            Resume();
        }

        public override void OnResume()
        {
            Resume();
        }

        public override void OnDisappearView()
        {
            Pause();
        }
        
    }
}
