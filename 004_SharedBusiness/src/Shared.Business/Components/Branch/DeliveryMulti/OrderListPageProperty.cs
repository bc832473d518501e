/*
 * Holds the bindable controls of the order list page: the select-all checkbox, the accept button,
 * the total, the add and delete toolbar items and the empty-state label. Only SelectedAll and
 * AcceptButton are set through SetProperty; the rest are plain auto-properties.
 */
using Shared.Core.MVVM;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class OrderListPageProperty : BindableBase
    {
        private CheckBoxViewModel _selectedAll;

        private LabelViewModel<int> _acceptButton;

        public LabelViewModel<double> TotalMoney { get; set; }

        public CheckBoxViewModel SelectedAll
        {
            get => _selectedAll;
            set => SetProperty(ref _selectedAll, value);
        }

        public LabelViewModel<int> AcceptButton
        {
            get => _acceptButton;
            set => SetProperty(ref _acceptButton, value);
        }

        public ToolbarItemViewModel AddCardButton { get; set; }

        public LabelViewModel EmptyViewModel { get; set; }

        public ToolbarItemViewModel DeleteButton { get; set; }

        public OrderListPageProperty()
        {
            // TotalMoney is created here, while OrderListViewModel fills in every other control
            // through its object initializer.
            TotalMoney = new LabelViewModel<double>();
        }
    }
}
