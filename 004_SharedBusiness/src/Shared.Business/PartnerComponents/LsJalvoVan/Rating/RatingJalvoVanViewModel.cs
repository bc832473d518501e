/*
 * Backs a screen where the rider rates the driver of a booked trip. SetContent starts the async
 * feedback-menu request and fills the driver card from BookedParam. The request moves WaitState
 * from Wait to Content and fills RatingDict with one star view model per feedback entry. The
 * other-reason checkbox and ReasonInputCallback share RateInfo, the free-text reason that the base
 * class holds.
 */
using System;
using Shared.Connect.Constant;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Components.Home.Main;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Business.Popups;
using System.Linq.Expressions;
using Shared.Connect.Http;
using Shared.Business.PartnerComponents.WeldeMex.Rating;
using Shared.Business.Storage;
using Shared.Connect.ApiCore;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.PartnerComponents.LsJalvoVan.Rating
{
    public class RatingFragmentJalvoVanViewModel : RatingMainGridViewModel
    {
        public DelegateCommand<RatingItemViewModel> SelectReasonCommand { get; set; }
    
        public DriverInfoProperty Property { get; set; }

        public CheckBoxViewModel OtherReason { get; set; }

        /// <summary>
        /// Starts in Wait so the loading view shows before the first request returns.
        /// </summary>
        private WaitViewState _waitState = WaitViewState.Wait;

        public RatingFragmentJalvoVanViewModel() : base()
        {
            SelectReasonCommand = new DelegateCommand<RatingItemViewModel>(SelectReasonExecute, 500);
            Property = new DriverInfoProperty();
            OtherReason = new CheckBoxViewModel(ShowInputEntryDialog, 500);
        }

        public WaitViewState WaitState
        {
            get => _waitState;
            set => SetProperty(ref _waitState, value);
        }
        protected override void SetContent()
        {
            // GetFeedbackDrivers is async void, so UpdateDriverInfo runs at once and does not wait
            // for the feedback menu.
            GetFeedbackDrivers();
            UpdateDriverInfo();
        }
        private void SelectReasonExecute(RatingItemViewModel t)
        {
            // Each tap toggles one reason, so tapping it twice leaves it as it was.
            t.IsActive = !t.IsActive;
        }
        protected override async void GetFeedbackDrivers()
        {
            var req = new GetFeedbackMenuV3Request()
            {
                UserName = SessionStore.User.Name,
                CurrentVersion = 0
            };
            WaitState = WaitViewState.Wait;
            // IsError flags a response whose Data or Feedbacks is null, which guards the ForEach
            // in OnComplete.
            await new GetFeedbackMenuV3Controller().OnSubscribe(req).IsError((ss) => ss?.Data?.Feedbacks == null).OnFinish(() =>
            {
                // Sets a default of five stars, then shows the content view, which ends the wait
                // state.
                Rating = 5;
                ShowItemTapped();
                WaitState = WaitViewState.Content;
            })
            .OnComplete((response) =>
            {
                response.Feedbacks.ForEach(e => RatingDict.Put(e.Rating, new RatingStarViewModel().Update(e)));
                Rating = 5;
            });
        }
        private async void ShowInputEntryDialog()
        {
            // Tapping a checked box unchecks it and clears the typed reason; the editor is not
            // reopened.
            if (OtherReason.IsChecked)
            {
                OtherReason.IsChecked = false;
                RateInfo = string.Empty;
                return;
            }

            // The editor opens with the current RateInfo filled in, and the result comes back
            // through ReasonInputCallback.
            var param = new EditorPopupParam(Strings.RatingContentNote, ReasonInputCallback)
            {
                CurrentText = RateInfo,
                PlaceHolder = Strings.DialogRateContentNote
            };
            await LfPopupPage.Show(new EditorPopupPage(param));
        }
        private void UpdateDriverInfo()
        {
            // A missing DriverInfo becomes an empty one, so the reads below get null fields and do
            // not throw.
            var driver = BookedParam.DriverInfo ?? new DriverInfo();
            Property.DriverName = driver.Name;
            Property.VehiclePlate = BookedParam.VehicleInfo?.VehiclePlate;
            Property.VehicleType = driver.VehicleName;
            // An avatar link that fails IsValidImagePath falls back to the default user icon.
            Property.LinkAvatar = driver.AvatarLink.IsValidImagePath() ? driver.AvatarLink : Images.IcUserMenu;
            Property.RatingNumber = BookingUtils.FormatRating(driver.Rating);
        }
        private void ReasonInputCallback(string data)
        {

            // Empty or whitespace-only text leaves the box unchecked, but RateInfo still stores
            // the raw text, so an input of "  " is kept as "  ".
            if (string.IsNullOrWhiteSpace(data))
                OtherReason.IsChecked = false;
            else
                OtherReason.IsChecked = true;

            RateInfo = data;
        }
    }
}
