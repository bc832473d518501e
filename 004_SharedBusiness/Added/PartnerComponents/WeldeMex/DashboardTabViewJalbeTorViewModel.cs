using System.Collections.ObjectModel;
using Shared.Business.Components.Dashboard;
using Shared.Business.PartnerComponents.GalteTix.Dashboard;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public class DashboardTabViewJalbeTorViewModel : DashboardTabViewGalteTixViewModel
    {
        public DashboardTabViewJalbeTorViewModel()
        {
            DashboardBonusTapCommand = new DelegateCommand<DashboardBonusModel>(DashboardBonusTapItem, 2000);
        }

        public DelegateCommand<DashboardBonusModel> DashboardBonusTapCommand { get; }

        public ObservableCollection<View> ContentViewList { get; } = new ObservableCollection<View>();
    }
}
