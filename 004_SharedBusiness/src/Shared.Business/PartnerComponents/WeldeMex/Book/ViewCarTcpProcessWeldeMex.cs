/*
 * Changes the map marker titles and the no-car popups for this partner's booking flow, on top of
 * the JalbeTor process. Each no-car popup first dismisses any open popups, then offers calling the
 * operator or retrying. Local flags captured by the button actions decide what the disappearing
 * handler does. A retry suppresses it. Otherwise it stores the chosen parameter key and returns to
 * the booking screen.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.PartnerComponents.JalbeTor;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Connect.Tcp.Reader;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Shared.Core.Widget;
using System;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public class ViewCarTcpProcessWeldeMex : ViewCarTcpProcessJalbeTor
    {
        public ViewCarTcpProcessWeldeMex(BookingPageViewModel viewModel) : base(viewModel) { }

        /// <summary>
        /// Marker thông báo khách hàng đang gọi tìm xe
        /// </summary>
        protected override void ShowMarkerTitleCatcherUser(Pin pin, double minDistance)
        {
            // The catcher marker always shows a fixed one-minute label, whatever the distance.
            ShowInfoWindow(pin, $"1 {Strings.BookComfirmMinuteLable}"); // Không cần truyền giá trị minDistance vô
        }

        /// <summary>
        /// Marker thông báo xe đã nhận cuốc khách
        /// </summary>
        protected override void ShowMarkerEstimateTime(Pin pin, double minDistance)
        {
            // The estimate title comes from the shared formatter applied to minDistance.
            ShowInfoWindow(pin, ViewCarTcpProcess.FormatTimeForTitleMarker(minDistance));
        }

        /// <summary>
        /// 2151 - Không tìm được xe waiting cho cty
        /// </summary>
        protected override async void CancelBookingWhenNoCarWithAll(OperatorCancelMessage2151 cancelMessage = null)
        {
            // A server message is used only when it has visible text. A message of "  " falls
            // through to the formatted text built from the company's reputation.
            var reason = !string.IsNullOrWhiteSpace(cancelMessage?.Message) ?
                cancelMessage.Message :
                string.Format(Strings.ReLoginFailOperatorCancelNotCarInfo, ActiveBooked.Company.Reputation);
            await LfPopupPage.DismissAll();

            // These locals are captured by the popup callbacks. The actions set them before
            // dismissing, so the disappearing handler sees which path the user took.
            var isRetry = false;
            var parameterStoreKey = ParameterStoreKey.ReLoadPriceAndSaleOff;

            // With auto-close turned off, each action closes the popup itself through DismissAll.
            await PairDialog.Get().SetCloseWhenActionIsClicked(false)
                .SetMessage(reason)
                .SetCancelLabel(Strings.CallOperator)
                .SetCancelAction(async popup =>
                {
                    // Choosing to call the operator swaps the stored key from the default
                    // ReLoadPriceAndSaleOff to NoCarPopupCallPhone.
                    parameterStoreKey = ParameterStoreKey.NoCarPopupCallPhone;
                    await LfPopupPage.DismissAll();
                })
                .SetAcceptLabel(Strings.BookButtonNew)
                .SetAcceptAction(async popup =>
                {
                    // Set before dismissing so the disappearing handler returns early instead of
                    // sending the user back to the booking screen.
                    isRetry = true;
                    await LfPopupPage.DismissAll();
                    BookOtherCompany();
                })
                .SetDisappearing(popup =>
                {
                    if (isRetry)
                    {
                        // The flag is cleared so that a later disappearance runs the fallback
                        // again.
                        isRetry = false;
                        return;
                    }

                    // Reached when the popup closes without a retry. The key is
                    // NoCarPopupCallPhone after the call action, otherwise the default.
                    DisappearingBookingWhenNoCar(parameterStoreKey);
                })
                .Show();
        }
        /// <summary>
        /// Same pattern with three choices: call the operator, retry the favorite company, or book
        /// another company. Both retry buttons set isRetry.
        /// </summary>
        protected override async void CancelBookingWhenNoCarWithFavorite()
        {
            await LfPopupPage.DismissAll();
            var isRetry = false;
            var parameterStoreKey = ParameterStoreKey.ReLoadPriceAndSaleOff;

            await TripleDialog.Get().SetHorizontal(false).SetCloseWhenActionIsClicked(false)
                .SetMessage(Strings.NoCarWithFavoriteCompany)
                .SetAskLabel(Strings.CallOperator)
                .SetAskAction(async popup =>
                {
                    parameterStoreKey = ParameterStoreKey.NoCarPopupCallPhone;
                    await LfPopupPage.DismissAll();
                })
                .SetCancelLabel(Strings.BtnBookSelectedCompany)
                .SetCancelAction(async popup =>
                {
                    isRetry = true;
                    await LfPopupPage.DismissAll();
                    RetryFavoriteCompany();
                })
                .SetAcceptLabel(Strings.BtnBookOtherCompany)
                .SetAcceptAction(async popup =>
                {
                    isRetry = true;
                    await LfPopupPage.DismissAll();
                    RetryOtherCompany();
                }).SetDisappearing(popup =>
                {
                    if (isRetry)
                    {
                        isRetry = false;
                        return;
                    }

                    DisappearingBookingWhenNoCar(parameterStoreKey);
                })
                .Show();
        }

        /// <summary>
        /// Sets the chosen key to true in the parameter store, then shows the booking fragment with
        /// the back-from-view-car no-car reason.
        /// </summary>
        private void DisappearingBookingWhenNoCar(ParameterStoreKey parameterStoreKey)
        {
            ParameterStore.Set(parameterStoreKey, true);
            ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
        }
    }
}
