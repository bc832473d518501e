/*
 * Wraps one tip amount for binding, displaying it formatted with a leading plus sign and, when
 * tapped, logging and handing the stored amount to the supplied callback.
 */
using System;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.PartnerComponents.RalreRio.Rating
{
    public class TipItemViewModel : BindableBase
    {
        private double Money { get; set; }

        public string MoneyDisplay { set; get; }

        public DelegateCommand TipItemTappedCommand { set; get; }

        public TipItemViewModel(double money, Action<double> onTapped)
        {
            Money = money;
            MoneyDisplay = "+" + Utils.FormatVndMoney(money);
            TipItemTappedCommand = new DelegateCommand(() =>
            {
                Logger.Debug("Item tapped!!");
                // A null callback is allowed; the tap then only logs.
                onTapped?.Invoke(Money);
            });
        }
    }
}
