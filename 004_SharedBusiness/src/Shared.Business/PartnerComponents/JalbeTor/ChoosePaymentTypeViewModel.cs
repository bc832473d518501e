/*
 * Lists the payment methods to choose from and returns the choice through a caller-supplied
 * callback. The list comes from FakeUtils.GetListPaymentType when the view is created; selecting
 * an item makes it the only active one, invokes the callback and navigates back.
 */
using System;
using System.Linq;
using Shared.Business.Utilities;
using Shared.Core.MVVM;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class PaymentMethodTypeItem : BindableBase
    {
        private bool _isActive;

        public string Name { get; set; }
        public string ImageUrL { get; set; }
        public string AccountNumber { get; set; }

        public bool IsActive
        {
            get => _isActive;
            set
            {
                // IconColor depends on IsActive, so its change is raised too.
                if (SetProperty(ref _isActive, value))
                    RaisePropertyChanged(nameof(IconColor));
            }
        }

        private Color? _iconColor;

        public Color IconColor
        {
            // A color set directly wins over the IsActive rule from then on; otherwise active
            // items use the primary color and inactive ones gray.
            get => _iconColor ?? (IsActive ? Shared.Core.Resources.Colors.Primary : Color.Gray);
            set
            {
                _iconColor = value;
                RaisePropertyChanged(nameof(IconColor));
            }
        }
    }

    public class ChoosePaymentTypeViewModelParam
    {
        public Action<PaymentMethodTypeItem> CallBack { get; set; }
    }

    public class ChoosePaymentTypeViewModel : WaitListViewViewModel<PaymentMethodTypeItem>
    {
        public ChoosePaymentTypeViewModel()
        {
            SelectPaymentMethodCommand = new DelegateCommand<PaymentMethodTypeItem>(SelectPaymentMethodExecute, 500L);
        }

        public ChoosePaymentTypeViewModelParam Param { get; private set; }

        public DelegateCommand<PaymentMethodTypeItem> SelectPaymentMethodCommand { get; }

        /// <summary>
        /// With no param set, a selection is still marked but reported to no one.
        /// </summary>
        public void UpdateParam(ChoosePaymentTypeViewModelParam param)
        {
            Param = param;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            SetSuccess(FakeUtils.GetListPaymentType());
        }

        private void SelectPaymentMethodExecute(PaymentMethodTypeItem item)
        {
            if (item == null) return;
            // Others are matched by reference, so only the tapped instance stays active.
            foreach (var other in DataSet.Where(other => !ReferenceEquals(other, item)))
                other.IsActive = false;
            item.IsActive = true;
            // The callback runs before PageMap.Back, so the caller has the item before this page
            // closes.
            Param?.CallBack?.Invoke(item);
            PageMap.Back();
        }
    }
}
