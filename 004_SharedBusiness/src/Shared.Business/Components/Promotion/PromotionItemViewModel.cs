/*
 * Wraps one promotion record as a bindable list item. Either constructor reduces its input to a
 * PromotionCodeV5, and UpdateProperty copies the raw fields and derives the display strings from
 * them. The active booking in SessionStore is read to mark whether this item's code is the
 * promotion already applied. That same session state is changed when the item is tapped.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Connect.Model;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.Promotion
{
    public partial class PromotionItemViewModel
    {
        public DelegateCommand TapPromotionCommand { get; set; }
        
        public String Name { get; set; }
        public String Code { get; set; }
        public String Banner { get; set; }
        public String MoneyStr { get; set; }
        public String RemainUser { get; set; }
        public String MaxMoneyStr { get; set; }
        public bool HasMaxMoney { get; set; }
        public String ExpDate { get; set; }
        public bool HaveExpireDate { get; set; }
        public String StrPromotion { get; set; }
        public PromoteType PromoteType { get; set; }
        
        public int Money { get; set; }
        public long TimeEnd { get; set; }
        public bool IsUsed { get; set; }
        public int TimeLimited { get; set; }
        public string PromoteForCompanyIds { get; set; }
        public int TimeUsed { get; set; }
        public string Image { get; set; }
        public bool Highlight { get; set; }
        public string LinkWebView { get; set; }
        public bool IsDisplay { get; set; }
        public int MaxMoney { get; set; }
        public string BrandName { get; set; }
        public bool IsApplicable { get; set; }
        public List<string> BrandList { get; set; }
        public PromotionCodeV5 Model { get; set; }

        public PromotionItemViewModel()
        {

        }

        /// <summary>
        /// V4 input is converted to V5 first so that both constructors share one mapping path, and
        /// IsApplicable comes from the V4 discount state.
        /// </summary>
        public PromotionItemViewModel(PromotionCodeV4 promotion, Action<PromotionItemViewModel> selectPromotion = null)
        {
            UpdateProperty(ConvertPromotionCodeV5(promotion), selectPromotion);
            IsApplicable = promotion.GetStateItem() == StateDiscount.StateDiscountApplicable;
        }

        /// <summary>
        /// V5 input carries no state to check, so these items are always marked applicable.
        /// </summary>
        public PromotionItemViewModel(PromotionCodeV5 promotion, Action<PromotionItemViewModel> selectPromotion = null)
        {
            UpdateProperty(promotion, selectPromotion);
            IsApplicable = true;
        }

        private void UpdateProperty(PromotionCodeV5 promotion, Action<PromotionItemViewModel> selectPromotion = null)
        {
            Model = promotion;
            Name = promotion.Name;
            // A missing PromotionModel is replaced by an empty one, so Code, PromoteType and
            // Banner take default values instead of throwing.
            var promote = promotion.PromotionModel ?? new PromotionCodeModel();
            Code = promote.Code;
            PromoteType = promote.PromoteType;
            Banner = promote.Banner;
            Money = promotion.Money;
            TimeEnd = promotion.TimeEnd;
            IsUsed = promotion.IsUsed;
            TimeLimited = promotion.LinmitTimeUse;
            PromoteForCompanyIds = promotion.PromoteForCompanyIds;
            TimeUsed = promotion.TimeUsed;
            Image = promotion.Image;
            Highlight = promotion.Highlight;
            LinkWebView = promotion.LinkWebView;
            IsDisplay = promotion.IsDisplay;
            MaxMoney = promotion.MaxMoney;
            MoneyStr = UiUtils.FormatMoneyByType(Money, PromoteType);
            // The string is built even when MaxMoney is zero; HasMaxMoney is what separates that
            // case.
            MaxMoneyStr = string.Format(Strings.MaxMoneyStr, Utils.FormatVndMoney(MaxMoney));
            HasMaxMoney = MaxMoney > 0;
            // Remaining uses are not clamped: a limit of 5 with 2 used gives "x3", while 6 used
            // gives "x-1".
            RemainUser = "x" + (TimeLimited - TimeUsed);
            // A TimeEnd of zero or less means no expiry, and ExpDate is then left unset.
            HaveExpireDate = TimeEnd > 0;
            if (HaveExpireDate)
                ExpDate = Strings.ExpiredDate + Utils.ConvertLongToDay(TimeEnd, "dd/MM/yyyy");
            // The item counts as applied when its code matches the booking's stored promotion
            // code; with no stored promotion and a null code, both sides are null and compare
            // equal.
            StrPromotion = SessionStore.ActiveBooked.PromotionStore?.Code == promote.Code
                ? Strings.SUsePromotionAfter
                : Strings.SUsePromotion;
            TextColorPromotion = SessionStore.ActiveBooked.PromotionStore?.Code == promote.Code
                ? Colors.Primary
                : Color.Red;
            // The command captures the caller's callback, so tapping later still reaches the list
            // that built this item.
            TapPromotionCommand = new DelegateCommand(()=>
            {
                SelectPromotion(selectPromotion);
            }, 500L);
            BrandList = promotion.BrandList;
        }

        private void SelectPromotion(Action<PromotionItemViewModel> selectPromotion)
        {
            // Tapping the promotion that is already applied cancels it on the booking and clears
            // this item's Code. The callback below is still invoked afterwards.
            if (SessionStore.ActiveBooked.PromotionStore?.Code == Code)
            {
                SessionStore.ActiveBooked.CancelPromotion();
                Code = string.Empty;
            }
            // The callback is optional; without one, a tap only has the cancel effect above.
            selectPromotion?.Invoke(this);
        }

        /// <summary>
        /// Fields that V4 does not carry get fixed values: no brand list, not a gratitude
        /// promotion, and RouteId 0. The image goes through Utils.GetImageValid with an empty
        /// fallback.
        /// </summary>
        private PromotionCodeV5 ConvertPromotionCodeV5(PromotionCodeV4 promotion)
        {
            return new PromotionCodeV5
            {
                Name = promotion.Name,
                PromotionModel = promotion.ConvertJsonCode(),
                Money = promotion.Money,
                TimeEnd = promotion.TimeEnd,
                IsUsed = promotion.IsUsed,
                LinmitTimeUse = promotion.TimeLimited,
                PromoteForCompanyIds = promotion.PromoteForCompanyIds,
                TimeUsed = promotion.TimeUsed,
                Image = Utils.GetImageValid(promotion.Image, ""),
                Highlight = promotion.Highlight,
                LinkWebView = promotion.LinkWebView,
                IsDisplay = promotion.IsDisplay,
                MaxMoney = promotion.MaxMoney,
                BrandList = null,
                IsGratitudePromotion = false,
                RouteId = 0
            };
        }
    }
}
