/*
 * Backs the GalteTix wallet tab: each reload or update fetches the member card, keeps it, and
 * publishes its current and bonus money as the two balances, with 0 when no card comes back. The
 * payment-history command uses the kept card, so it does nothing until a reload has returned one.
 */
using Shared.Business.Components.MemberCard;
using Shared.Business.Models;
using Shared.Connect.Controller.Card;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    /// <summary>The GalteTix wallet tab (written from what WalletTabView binds): the member card's balances, its top-up and its payment history.</summary>
    public class WalletTabViewModel : BindableBase, ITabItem
    {
        private int _mainAccountBalance;
        private int _promotionAccountBalance;
        /// <summary>
        /// Set only by OnTabReload; null until the first fetch returns a card.
        /// </summary>
        private MemberCardV7Model _card;

        public int MainAccountBalance
        {
            get => _mainAccountBalance;
            set => SetProperty(ref _mainAccountBalance, value);
        }

        public int PromotionAccountBalance
        {
            get => _promotionAccountBalance;
            set => SetProperty(ref _promotionAccountBalance, value);
        }

        public string PromotionExpireTimeStr { get; set; }

        public string WebLink { get; set; }

        public DelegateCommand TopupToCardCommand { get; }

        public DelegateCommand PaymentHistoryCommand { get; }

        public WalletTabViewModel()
        {
            TopupToCardCommand = new DelegateCommand(() => PageMap.Next(new WalletRechargePage()), 500);
            PaymentHistoryCommand = new DelegateCommand(() =>
            {
                if (_card != null)
                {
                    PageMap.Next(new PaymentHistoryPage(_card));
                }
            }, 500);
        }

        public void OnTabReload()
        {
            // Failures reach an empty handler, so the balances and kept card stay at their last
            // values.
            MemberCardUtils.GetMemberCardNoValidate(response =>
            {
                _card = response.AssociateCard;
                MainAccountBalance = _card?.CurrentMoney ?? 0;
                PromotionAccountBalance = _card?.BonusMoney ?? 0;
            }, (code, response) => { }, false);
        }

        /// <summary>
        /// An update is handled as a full reload; appearing and disappearing do nothing.
        /// </summary>
        public void OnTabUpdate() => OnTabReload();

        public void OnTabAppearView()
        {
        }

        public void OnTabDisappearView()
        {
        }
    }
}
