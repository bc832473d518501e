/*
 * Handles the case where no car is found for a booking, choosing between two dialogs. The choice
 * depends on the session's companies and on the favorite-company list that GetFavCompany last
 * built. The dialog buttons lead either back to the booking screen or to a retry. A retry either
 * keeps favorite companies or sets ActiveBooked.IsRetryOtherCompany. That flag makes the next
 * GetFavCompany call return an empty list, so retries and dialog choice stay linked through this
 * shared state.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Resources;
using Shared.Business.Storage.Constant;
using Shared.Connect.Tcp.Reader;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class ViewCarTcpProcessJalbeTor : ViewCarTcpProcess
    {
        /// <summary>
        /// Filled only by GetFavCompany, which replaces it with a new list on each call; it stays
        /// null until that method has run.
        /// </summary>
        private List<int> _favCompany;

        public ViewCarTcpProcessJalbeTor(BookingPageViewModel viewModel) : base(viewModel)
        {
        }

        protected override void CancelBookingWhenNoCar(OperatorCancelMessage2151 cancelMessage = null)
        {
            // Only top-level companies (ParentId 0) that are not favorites count here; child
            // companies are ignored.
            var hasNonFavoriteCompany = Storage.SessionStore.Current.Companies
                .Find(company => company.CompanyType != CompanyType.Favorite && company.ParentId == 0) != null;
            // For example, if every top-level company is a favorite and the last GetFavCompany
            // call found two favorite keys, the favorite dialog is shown; if it found none, or
            // IsRetryOtherCompany made it return empty, the general dialog is shown.
            if (hasNonFavoriteCompany || _favCompany == null || _favCompany.Count == 0)
            {
                CancelBookingWhenNoCarWithAll(cancelMessage);
            }
            else
            {
                CancelBookingWhenNoCarWithFavorite();
            }
        }

        protected virtual async void CancelBookingWhenNoCarWithAll(OperatorCancelMessage2151 cancelMessage = null)
        {
            // An operator message that is blank or only whitespace falls back to the generic text,
            // formatted with the booked company's Reputation.
            var message = !string.IsNullOrWhiteSpace(cancelMessage?.Message) ? cancelMessage.Message : string.Format(Strings.ReLoginFailOperatorCancelNotCarInfo, ActiveBooked.Company.Reputation);
            // Closes any open popups before this dialog appears.
            await LfPopupPage.DismissAll();
            await PairDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                .SetMessage(message)
                .SetCancelLabel(Strings.BtnOut)
                .SetCancelAction(popup =>
                {
                    ShowBookTaxiFragmentByNoCar(Storage.Constant.BookingFragmentByTrip.BackFromViewCarWhenNoCar);
                })
                .SetAcceptLabel(Strings.BtnBookAgain)
                .SetAcceptAction(popup =>
                {
                    BookOtherCompany();
                })
                .Show();
        }

        protected virtual async void CancelBookingWhenNoCarWithFavorite()
        {
            await TripleDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                .SetHorizontal(false)
                .SetMessage(Strings.NoCarWithFavoriteCompany)
                .SetAskLabel(Strings.BtnOut)
                .SetAskAction(popup =>
                {
                    ShowBookTaxiFragmentByNoCar(Storage.Constant.BookingFragmentByTrip.BackFromViewCarWhenNoCar);
                })
                .SetCancelLabel(Strings.BtnBookFavoriteCompany)
                .SetCancelAction(popup =>
                {
                    RetryFavoriteCompany();
                })
                .SetAcceptLabel(Strings.BtnBookOtherCompany)
                .SetAcceptAction(popup =>
                {
                    RetryOtherCompany();
                })
                .Show();
        }

        /// <summary>
        /// Drops the promotion and sets IsRetryOtherCompany, so the GetFavCompany call after this
        /// returns an empty favorite list.
        /// </summary>
        protected void BookOtherCompany()
        {
            ActiveBooked.ResetPromotion();
            ActiveBooked.IsRetryOtherCompany = true;
            RetryBooking(false, true);
        }

        /// <summary>
        /// Clears the flag so GetFavCompany collects the favorite company keys again for this
        /// retry.
        /// </summary>
        protected void RetryFavoriteCompany()
        {
            ActiveBooked.IsRetryOtherCompany = false;
            RetryBooking(false, false);
        }

        protected async void RetryOtherCompany()
        {
            // A valid promotion is first reported as not applying to this trip; choosing OK leads
            // to BookOtherCompany, which resets it.
            if (ActiveBooked.IsValidPromotion())
            {
                var message = Strings.PromotionCodeNotApplyTrip.Formats(ActiveBooked.PromotionStore.Code);
                await PairDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                    .SetMessage(message)
                    .SetCancelLabel(Strings.BtnOut)
                    .SetCancelAction(popup =>
                    {
                        ShowBookTaxiFragmentByCancel();
                    })
                    .SetAcceptLabel(Strings.BtnOk)
                    .SetAcceptAction(popup =>
                    {
                        BookOtherCompany();
                    })
                    .Show();
            }
            else
            {
                BookOtherCompany();
            }
        }

        public override List<int> GetFavCompany()
        {
            // The field is replaced before the early return, so a retry with other companies
            // leaves it empty and the next no-car case shows the general dialog.
            _favCompany = new List<int>(1);
            if (ActiveBooked.IsRetryOtherCompany)
                return _favCompany;
            // Only companies on the active route whose type is Favorite are added, by CompanyKey.
            BookingPageViewModel.NextFragment.CompaniesByActiveRoute().ForEach(company =>
            {
                if (company.CompanyType == CompanyType.Favorite)
                {
                    _favCompany.Add(company.CompanyKey);
                }
            });
            return _favCompany;
        }
    }
}
