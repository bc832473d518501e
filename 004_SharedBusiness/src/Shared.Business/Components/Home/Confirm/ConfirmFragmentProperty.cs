/*
 * Holds bindable state for the confirm screen on top of the booking address state, with commands,
 * the schedule button and paddings; its setters notify bindings through SetProperty.
 */
using Shared.Business.Components.Home.Book;
using Shared.Business.Utilities;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm
{
    public class ConfirmFragmentProperty : BookingAddressProperty
    {
        public DelegateCommand TapMyLocationCommand { get; set; }
        
        public DelegateCommand BookingCarCommand { get; set; }
        
        public DelegateCommand BookScheduleCommand { get; set; }

        private ConfirmIconTextViewModel _bookSchedule;
        public ConfirmIconTextViewModel BookSchedule
        {
            get => _bookSchedule;
            set => SetProperty(ref _bookSchedule, value);
        }

        /// <summary>
        /// BookSchedule must already be set; with null or empty text the default schedule title
        /// shows, so UpdateSchedule() resets to the inactive title.
        /// </summary>
        public void UpdateSchedule(string text = "", bool active = false)
        {
            BookSchedule.Text = string.IsNullOrEmpty(text) ? Strings.BookScheduleTitle : text;
            BookSchedule.ActiveColor(active);
        }

        private Thickness _paddingTop;
        public Thickness PaddingTop
        {
            get => _paddingTop;
            set => SetProperty(ref _paddingTop, value);
        }

        private Thickness _paddingBottom;
        public Thickness PaddingBottom
        {
            get => _paddingBottom; 
            set => SetProperty(ref _paddingBottom, value);
        }

        public ConfirmFragmentProperty InitVerticalPadding()
        {
            // Only the bottom is set, from a 16 left, 8 top, 8 right, 8 bottom base; returning
            // this allows chaining after construction.
            PaddingBottom = UiUtils.GetPaddingBottomBySafeArea(new Thickness(16, 8, 8, 8));
            return this;
        }
    }
}
