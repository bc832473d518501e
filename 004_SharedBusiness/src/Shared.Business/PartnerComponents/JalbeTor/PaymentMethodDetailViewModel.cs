/*
 * Holds the payment method shown on the detail page. Its unlink command shows a short toast with
 * the account number and then navigates back. UpdateParam must run before unlinking, because Item
 * is only set there.
 */
using Shared.Business.Components.Home.Main;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class PaymentMethodDetailViewModel : MainViewModel
    {
        private PaymentMethodTypeItem _item;


        public PaymentMethodTypeItem Item
        {
            get => _item;
            set => SetProperty(ref _item, value);
        }

        public DelegateCommand UnlinkCommand { get; set; }

        public PaymentMethodDetailViewModel()
        {
            UnlinkCommand = new DelegateCommand(UnlinkExcute, 500L);
        }

        public async void UnlinkExcute()
        {
            Toast.Show("Hủy liên kết với thẻ " + Item.AccountNumber + " thành công!!!", ToastDuration.Short);
            await PageMap.GoBack();
        }

        public void UpdateParam(PaymentMethodTypeItem item)
        {
            // A null argument is replaced by an empty item, so the reads of Item.Name and
            // Item.AccountNumber never run against a null Item.
            Item = item ?? new PaymentMethodTypeItem();
            Logger.Debug("Bank Name ===> " + Item.Name, null);
        }
    }
}
