/*
 * Runs the waiting-for-driver screen of a booking, showing a pulsing ripple over the map and the
 * trip addresses. The constructor picks the ripple control by platform. SetContent then prepares
 * the shared TCP process held by BookingPageViewModel and starts it. After that, UpdateChangeData
 * is how outside code toggles the ripple and the cancel button. SizeChanged keeps the pickup point
 * visible above the panel.
 */
using System;
using System.Linq;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Resources;
using Shared.Business.Models;
using Shared.Business.Utilities;
using Shared.Core.Utilities;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Log;
using Xamarin.Forms;
using System;
using System.Linq;
using Lottie.Forms;
using Newtonsoft.Json;
using Realms;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Connect;
using Shared.Core.Widget;

namespace Shared.Business.Components.Home.ViewCar
{
    public class WaitDriverFragmentViewModel : ViewCarFragmentViewModel
    {
        private bool _isVisibleRipple = false;
        public bool IsVisibleRipple { get => _isVisibleRipple; set => SetProperty(ref _isVisibleRipple, value); }
        public DelegateCommand CancelBookCommand { get; set; }
        private bool _isVisibleButton = false;
        public bool IsVisibleButton { get => _isVisibleButton; set => SetProperty(ref _isVisibleButton, value); }
        
        private View _rippleView;
        public View RippleView { get => _rippleView; set => SetProperty(ref _rippleView, value); }
        
        public WaitDriverFragmentViewModel()
        {
            CancelBookCommand = new DelegateCommand(CancelBookExecute, 500);
            // iOS gets a Lottie animation that reverses on each repeat; every other platform gets
            // a RippleBackground coloured from the shared resources.
            if (Utils.iOS)
            {
                RippleView = new AnimationView
                {
                    Animation = "rippleBackground.json",
                    AutoPlay = true,
                    RepeatCount = 1000,
                    RepeatMode = RepeatMode.Reverse,
                    HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill
                };
            }
            else
            {
                RippleView = new RippleBackground
                    {IsStart = true, IsVisible = true, InputTransparent = false, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill, IsEnabled = false, Color =  Shared.Core.Resources.Colors.RippleColor};
            }
        }

        protected override void SetContent()
        {
            MapManager.CompassEnabled = true;
            
            Logger.Debug("BookingPageViewModel.ViewCarTcpProcess ==", BookingPageViewModel.ViewCarTcpProcess != null);
            // The process is created only when none exists yet, so an existing one is reused.
            BookingPageViewModel.ViewCarTcpProcess ??= NextFragment.CreateViewCarTcpProcess(BookingPageViewModel);
            // The process is reset before each start so that a reused process does not carry
            // earlier state into this screen.
            BookingPageViewModel.ViewCarTcpProcess.Reset();
            
            FromAddress = string.Format(Strings.SrcAddressDisplay, UiUtils.GetDisplayAddress(ActiveBooked.SrcAddress));
            ToAddress = UiUtils.GetDisplayAddress(ActiveBooked.DstAddress);
            ToAddress2 = UiUtils.GetDisplayAddress(ActiveBooked.DstAddress2);
            // The cancel button starts out visible only when the booking reports IsStart.
            IsVisibleButton = ActiveBooked.IsStart();
            Logger.Debug("ViewCarFragmentViewModel SetContent >>>");
            ViewCarTcpProcess.Start();
        }

        protected override async void SizeChanged(double width, double height)
        {
            base.SizeChanged(width, height);
            
            // The bottom map padding is the panel height plus 8, so a 300-high panel gives 308 and
            // the camera centres within the uncovered part.
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, height + 8));
            await MapManager.MoveCameraAsync(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
        }

        public override bool OnBackButtonPressed()
        {
            // This returns true for every press; in Xamarin.Forms, true marks the back press as
            // handled.
            return true;
        }

        void CancelBookExecute()
        {
            ViewCarTcpProcess.AskUserForCancel(new CarInfoConfig());
        }
        public override void UpdateChangeData(UpdateChangeIndex index, object o = null)
        {
            switch (index)
            {
                case UpdateChangeIndex.WaitCarVisibleRipple:
                    // The object must be a boxed bool here, because a null or any other type makes
                    // the cast throw.
                    IsVisibleRipple = (bool) o;
                    break;
                case UpdateChangeIndex.WaitCarVisibleButton:
                    // This index can only show the button; nothing in this method hides it again.
                    // Indices not listed are ignored.
                    IsVisibleButton = true;
                    break;
            }

        }
    }
}
