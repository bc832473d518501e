/*
 * Label view model for the promotion row; Update maps a PromotionStore to label text, icon, badge
 * count and text colour. With no code it shows a prompt, the default gift icon and a zero badge;
 * with a code it shows the code or the formatted discount and a badge of 1.
 */
using Shared.Business.Components.Promotion;
using Shared.Business.Resources;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect.Controller;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Business.Components.Home.Confirm
{
    public class PromotionViewModel : LabelViewModel<string, PromotionStore>
    {
        public PromotionViewModel(System.Action action = null) : base(action, 500L)
        {
        }

        private string _iconGift;

        public string IconGift
        {
            get => _iconGift;
            set => SetProperty(ref _iconGift, value);
        }

        private int _badgeNumber;
        public int BadgeNumber
        {
            get => _badgeNumber;
            set => SetProperty(ref _badgeNumber, value);
        }

        /// <summary>
        /// A null store, or a code that is empty or only whitespace, counts as having no promotion.
        /// </summary>
        public void Update(PromotionStore store, bool isShowCode = false)
        {
            Model = store;
            var empty = string.IsNullOrWhiteSpace(store?.Code);
            if (empty)
            {
                Text = Strings.BookConfirmPromotion;
                IconGift = UiConstant.IconGift;
                BadgeNumber = 0;
            }
            else
            {
                Text = isShowCode
                    ? Model.Code
                    : UiUtils.FormatMoneyByType(store.MoneySale, store.PromoteFormat, store.PercentSale);
                // The icon shows whether the stored promotion is applicable.
                IconGift = store.IsApplicable ? "\uF06B" : "\uF057";
                BadgeNumber = 1;
            }
            // Text turns red only while a code is set.
            ActiveColor(!empty);
        }

        /// <summary>
        /// Sets the badge directly; the next Update call resets it to 0 or 1.
        /// </summary>
        public void UpdateBadgeNumber(int count)
        {
            BadgeNumber = count;
        }

        public void ActiveColor(bool b)
        {
            TextColor = b ? Color.Red : Colors.ConfirmPromotionTextColor;
        }
    }
}
