/*
 * Backs a confirm button: running AcceptCommand dismisses all open popup pages through
 * LfPopupPage, then navigates to the wallet recharge page.
 */
using System;
using Shared.Core.MVVM;
using Shared.Business.Components.MemberCard;
using Syncfusion.DataSource.Extensions;
using PageMap = Shared.Business.PageMap;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public class WalletNotEnoughViewModel : BindableBase
    {
        #region 屬性
        #region 確定
        public DelegateCommand AcceptCommand
        {
            get;
            set;
        }
        async void AcceptExecute()
        {
            // The dismissal is awaited before navigating, so PageMap.Next runs only after the
            // popups have been dismissed.
            await Shared.Core.Widget.LfPopupPage.DismissAll();
            PageMap.Next(new WalletRechargePage());
        }
        #endregion
        #endregion

        public WalletNotEnoughViewModel()
        {
            AcceptCommand = new DelegateCommand(AcceptExecute, 500);
            
        }
    }
}
