/*
 * Chooses what the booking fragment shows in its step area and header, and how it handles the back
 * button. The base variant shows route selection when the region has more than one route and
 * booking config allows it, and falls back to address history otherwise. The dashboard variant
 * always shows address history and uses a back header. Its back handling first closes any open
 * popup, and otherwise clears the in-progress booking before leaving the page.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Shared.Business.Components.Home.Main;
using Shared.Business.Storage;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Core.Extender;
using Shared.Core.Log;

namespace Shared.Business.Components.Home.Book.HowTheme
{
    public class BookingFragmentByTheme
    {
        protected BookingFragmentViewModel ViewModel { get; }
        public BookingFragmentProperty Property => ViewModel.Property;

        protected BookingPageViewModel BookingPageViewModel => ViewModel.BookingPageViewModel;
        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public BookingFragmentByTheme(BookingFragmentViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public virtual void SetHeaderView()
        {
            BookingPageViewModel.Header?.SetMenuHeader();
        }

        public virtual void RenderGrid()
        {
            try
            {
                // The lifted comparison is false when the region or its routes are null, so a
                // missing region falls through to address history.
                if (ActiveBooked.ActiveRegion?.Routes?.Count > 1 && ViewModel.BookingConfig.IsBookHomeRoute)
                {
                    Property.ShowStepContent = true;
                    // The callback lets the route picker refresh the fragment after the user
                    // changes route.
                    Property.StepContent = new RouteSelection(ViewModel, () =>
                    {
                        ViewModel.UpdateViewWhenChangedRoute();
                    });
                }
                else
                {
                    ShowAddressHistory();
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed, so the step area keeps whatever it showed
                // before.
                Logger.Debug("RenderGrid =>>>>>>>>>", e);
            }
        }

        protected void ShowAddressHistory()
        {
            var histories = AddressHistoryDao.GetAddressHistory();
            // A null or empty history hides the step area without replacing StepContent, so old
            // content may remain attached but hidden.
            Property.ShowStepContent = histories != null && histories.Count > 0;
            if (Property.ShowStepContent)
                Property.StepContent = new BookingHistoryView(ViewModel);
        }

        public virtual bool OnBackButtonPressed() => false;
    }

    public class BookingFragmentByThemeOfDashBoard : BookingFragmentByTheme
    {
        public BookingFragmentByThemeOfDashBoard(BookingFragmentViewModel viewModel) : base(viewModel)
        {
        }

        public override void SetHeaderView()
        {
            BookingPageViewModel.Header?.SetBackHeader();
        }

        public override void RenderGrid()
        {
            ShowAddressHistory();
        }

        public override bool OnBackButtonPressed()
        {
            // A back press with a popup open only starts closing the top popup (not awaited) and
            // returns false, so the page stays.
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                PopupNavigation.Instance.PopAsync();
                return false;
            }

            // Without popups, nearby-car updates stop and both destinations, the promotion and
            // utility services are cleared before navigating back, so no stale selection survives;
            // returning true reports the press as handled.
            ViewModel.BookingProcess.StopNearCarRealtime();
            ViewModel.ActiveBooked.ResetDstAddress();
            ViewModel.ActiveBooked.ResetDstAddress2();
            ViewModel.ActiveBooked.ResetPromotion();
            ViewModel.ActiveBooked.UtilitiesServices?.Clear();

            PageMap.Back();
            return true;
        }
    }

}
