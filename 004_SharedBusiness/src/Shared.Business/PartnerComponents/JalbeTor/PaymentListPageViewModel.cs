/*
 * Builds a fixed list of six payment methods, passes it to the base wait-list view model as a
 * successful result, and opens a detail page for whichever entry the user selects. Each time the
 * view is created, OnCreateView makes the list visible again and rebuilds the data. A separate
 * command shows or hides the list. Selecting an item navigates forward by passing that item to the
 * PaymentMethodDetail constructor.
 */
using System.Collections.ObjectModel;
using Shared.Core.MVVM;
using Shared.Core.Resources;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class PaymentListPageViewModel : WaitListViewViewModel<PaymentMethodTypeItem>
    {
        /// <summary>
        /// Backing field for the list's visibility. It is set to true by the constructor and again
        /// by every OnCreateView call.
        /// </summary>
        private bool _listPaymentVisible;

        public DelegateCommand<PaymentMethodTypeItem> SelectPaymentMethodCommand { get; set; }
        public DelegateCommand ShowPaymentListCommand { get; set; }

        public bool ListPaymentVisible
        {
            get => _listPaymentVisible;
            // SetProperty is used so that bound views receive a change notification.
            set => SetProperty(ref _listPaymentVisible, value);
        }

        public PaymentListPageViewModel()
        {
            SelectPaymentMethodCommand = new DelegateCommand<PaymentMethodTypeItem>(SelectPaymentMethodExcute, 500L);
            ShowPaymentListCommand = new DelegateCommand(ShowPaymentListExcute, 500L);
            ListPaymentVisible = true;
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Resets visibility so that a re-created view shows the list even if the user hid it
            // with the toggle earlier.
            ListPaymentVisible = true;
            GetListPaymentType();
        }

        private void SelectPaymentMethodExcute(PaymentMethodTypeItem item)
        {
            // The page forwards this item to its view model's UpdateParam, which is how the detail
            // screen gets its data.
            PageMap.Next(new PaymentMethodDetail(item));
        }

        private void ShowPaymentListExcute()
        {
            // Each call flips the flag: true becomes false, and the next call makes it true again.
            ListPaymentVisible = !ListPaymentVisible;
        }


        private void GetListPaymentType()
        {
            // The data is hard-coded and no remote call is made. The first five entries share one
            // glyph and have IsActive false. The last entry is the only active one, and it is the
            // only one that sets IconColor.
            var dataSource = new ObservableCollection<PaymentMethodTypeItem>()
            {
                new PaymentMethodTypeItem
                {
                    Name = "VietcomBank",
                    IsActive = false,
                    ImageUrL = "\uf19c",
                    AccountNumber = "10202690243"
                },
                new PaymentMethodTypeItem
                {
                    Name = "BIDV",
                    IsActive = false,
                    ImageUrL = "\uf19c",
                    AccountNumber = "109999690243"
                },
                new PaymentMethodTypeItem
                {
                    Name = "Agribank",
                    IsActive = false,
                    ImageUrL = "\uf19c",
                    AccountNumber = "888888888888"
                },
                 new PaymentMethodTypeItem
                {
                    Name = "ViettinBank",
                    IsActive = false,
                    ImageUrL = "\uf19c",
                    AccountNumber = "1112434343"
                },
                new PaymentMethodTypeItem
                {
                    Name = "TechcomBank",
                    IsActive = false,
                    ImageUrL = "\uf19c",
                    AccountNumber = "46534126732"
                },
                new PaymentMethodTypeItem
                {
                    Name = "Tiền mặt",
                    IsActive = true,
                    IconColor = Colors.Primary,
                    ImageUrL = "\uf53a",
                    AccountNumber = "99994333121"
                },
            };
            // Hands the finished collection to the base class as the loaded result.
            SetSuccess(dataSource);
        }
    }
}
