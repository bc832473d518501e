/*
 * Gives the driver-info properties a lazily created command that navigates back through
 * PageMap.Back, passing 500 to the DelegateCommand constructor.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.History.HistoryOrders
{
    public partial class HistoryDriverInfoViewModel
    {
        public partial class HistoryDriverInfoProperty
        {
            private DelegateCommand _finishViewCommand;

            public DelegateCommand FinishViewCommand => _finishViewCommand ??= new DelegateCommand(PageMap.Back, 500);
        }
    }
}
