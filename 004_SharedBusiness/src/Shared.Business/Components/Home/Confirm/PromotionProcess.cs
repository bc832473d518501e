/*
 * Opens the promotion page for the active booking and handles its accept and cancel results
 * against the server. Accept asks the server to validate the entered code while a wait dialog is
 * shown, then checks the company restriction. When the status is Normal it stores the promotion on
 * the booking and reports the server response through onSuccess. Cancel clears the booking's
 * promotion first, then re-prices with UnInitApply only when the distance is valid. Both paths
 * share the session booking through ActiveBooked, and both stop without calling onSuccess when
 * IsValidatePromotions has shown a message.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Promotion;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using System;
using System.Collections.Generic;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.Home.Confirm
{
    public static class PromotionProcess
    {
        /// <summary>
        /// Re-read from SessionStore on every access, so each callback works on whatever booking
        /// the session holds at that moment.
        /// </summary>
        private static ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        /// <summary>
        /// onSuccess gets the page's callback param and the server response; the response is null
        /// when cancel skips re-pricing.
        /// </summary>
        public static void Show(Action<PromotionCallbackParam, HttpResponse<CheckPriceAndSaleOffCodeResponseV5>> onSuccess)
        {
            // CurrentCode passes the booking's existing code to the page, or null when no
            // promotion is stored.
            var param = new PromotionPageParam
            {
                AcceptCallback = param =>
                {
                    AcceptCallback(param, onSuccess);
                },
                CancelCallback = param =>
                {
                    CancelCallback(param, onSuccess);
                },
                CurrentCode = ActiveBooked.PromotionStore?.Code
            };
            PageMap.NavigationNextPage.ShowConfirmPromotion(param);
        }

        private static async void AcceptCallback(PromotionCallbackParam param,
            Action<PromotionCallbackParam, HttpResponse<CheckPriceAndSaleOffCodeResponseV5>> onSuccess)
        {
            await WaitDialog.Show(param.AlertMsg);
            var response = await BookingUtils.GetPriceAndSaleOffCode(PromotionActionType.Validate, param.Code);
            // Dismissed before any toast or dialog from the checks below appears.
            await WaitDialog.Dismiss();

            CheckPriceAndSaleOffCodeResponseV5 validatePro = response?.Data;
            // A failed check returns quietly because IsValidatePromotions has already shown its
            // own message.
            if (!IsValidatePromotions(validatePro, param.PromotionCodeV5)) return;
            if (!CheckDiscoverHasPromotion(validatePro, ActiveBooked))
            {
                // CheckDiscoverHasPromotion has already queued a dialog naming the companies when
                // it returns false, so this toast appears as well.
                Toast.Show(Strings.CompanySpecificPromoCodes, ToastDuration.Short);
                return;
            }

            if (validatePro.SaleCodeStatus == PromotionStatus.Normal)
            {
                // Replaces the whole PromotionStore with the values the page chose.
                ActiveBooked.PromotionStore = new PromotionStore
                {
                    Code = param.Code,
                    PromoteFormat = param.PromoteFormat,
                    MoneySale = param.MoneySale,
                    PercentSale = param.PercentSale,
                    PromotionInfo = param.PromotionCodeV5
                };
            }

            onSuccess(param, response);
        }

        private static async void CancelCallback(PromotionCallbackParam param,
            Action<PromotionCallbackParam, HttpResponse<CheckPriceAndSaleOffCodeResponseV5>> onSuccess)
        {
            // The promotion is cleared before the request, so it stays cleared even if the request
            // below fails.
            ActiveBooked.CancelPromotion();
            if (!ActiveBooked.IsValidDistance())
            {
                // Without a valid distance there is nothing to re-price, so the caller gets a null
                // response.
                onSuccess(param, null);
                return;
            }

            await WaitDialog.Show(param.AlertMsg);
            var response = await BookingUtils.GetPriceAndSaleOffCode(PromotionActionType.UnInitApply, param.Code);
            await WaitDialog.Dismiss();

            if (!IsValidatePromotions(response?.Data, param.PromotionCodeV5)) return;
            onSuccess(param, response);
        }

        /// <summary>
        /// Returns true only for Normal status. A null response shows a generic error,
        /// RequireRegister starts registration, and any other status shows the server message; with
        /// promotion info, that message dialog's cancel button opens the promotion detail page.
        /// </summary>
        private static bool IsValidatePromotions(CheckPriceAndSaleOffCodeResponseV5 response, PromotionCodeV5 promotionCodeV5)
        {
            if (response == null)
            {
                UnitDialog.Get()
                     .SetMessage(Strings.CanNotGetPromotionMoney)
                     .ShowAsync();
                return false;
            }

            if (response.SaleCodeStatus == PromotionStatus.RequireRegister)
            {
                BookingUtils.RequireRegister();
                return false;
            }

            if (response.SaleCodeStatus == PromotionStatus.Normal)
            {
                return true;
            }

            if (promotionCodeV5 == null)
            {
                UnitDialog.Get()
                     .SetMessage(UiUtils.GetServerString(response.Message))
                     .ShowAsync();
            }
            else
            {
                PairDialog.Get()
                     .SetMessage(UiUtils.GetServerString(response.Message))
                     .SetCancelLabel(Strings.DetailPromotionTitle)
                     .SetCancelAction(popup =>
                     {
                         var viewModel = new PromotionItemViewModel(promotionCodeV5, null);
                         var param = new PromotionDetailParam(viewModel);
                         PageMap.Next(new PromotionDetail(param));
                     })
                     .ShowAsync();
            }

            return false;
        }

        /// <summary>
        /// Returns true when the discovery flag is off, no company ids are given, or no id matches
        /// a session company. Example: ids "3,7" with only company 7 known adds 3 and 7 to
        /// CompanyIdsPromotion, shows a dialog with company 7's reputation and returns false.
        /// </summary>
        private static bool CheckDiscoverHasPromotion(CheckPriceAndSaleOffCodeResponseV5 validatePro, ActiveBookedStore activeBooked)
        {
            if (!ConfigParam.GetBoolean("DISCOVERY_PROMOTION", false)) return true;
            if (string.IsNullOrEmpty(validatePro.PromoteCompanyIds)) return true;
            string[] companyIds = validatePro.PromoteCompanyIds.Split(',');
            List<string> reputations = new List<string>();
            if (companyIds.Length == 0) return true;
            foreach (var companyId in companyIds)
            {
                if (activeBooked.CompanyIdsPromotion == null)
                {
                    // The list is created lazily, and every call appends its ids, so repeated
                    // calls can add the same ids again.
                    activeBooked.CompanyIdsPromotion = new List<int>();
                }
                // Every comma-separated entry must parse as an int.
                int id = int.Parse(companyId);
                activeBooked.CompanyIdsPromotion.Add(id);
                Company company = SessionStore.Current.Companies.Find(c => c.CompanyKey == id);
                if (company != null) reputations.Add(company.Reputation);
            }

            if (reputations.Count <= 0) return true;
            {
                // If ChildPrices is null or has no entry for the booking's vehicle type, the
                // suggested code is null and string.Format leaves that placeholder empty.
                var suggestSaleCode = validatePro.ChildPrices
                   ?.Find(item => item.CarType == activeBooked.VehicleType.VehicleId)
                   ?.SuggestSaleCode;
                var text = string.Format(Strings.PromotionCodeApplyTrip, suggestSaleCode,
                   string.Join(", ", reputations));
                UnitDialog.Get()
                   .SetMessage(text)
                   .ShowAsync();
            }

            return false;
        }
    }
}
