/*
 * Backs a modal that shows the price breakdown of a past trip. The constructor builds a
 * PaymentProperty with a back button and hidden promotion and waiting-fee labels.
 * UpdateFromHistory then copies a HistoryModel's discount, distance, waiting fee, car type, total
 * and transport fee into those labels and sets the title. A positive addition fee is also put into
 * the fee list as a single surcharge entry.
 */
using Shared.Business.Components.History;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using System;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using VehicleTypeModel = Shared.Business.Components.Home.Confirm.VehicleTypeModel;

namespace Shared.Business.Components.Home.Confirm
{
    public class PaymentPriceModalFromHistoryViewModel : ViewModel
    {
        #region Private Properties

        /// <summary>
        /// Set by UpdateFromHistory; that method reads its transport and addition fees from here.
        /// </summary>
        private HistoryModel _history;

        #endregion

        #region Public Properties

        public PaymentProperty Property { get; set; }
        public ObservableCollection<TabItemViewModel<VehicleTypeModel>> HeaderTabList { get; set; }

        public LabelViewModel RouteNotification { get; set; }

        #endregion

        #region Constructors

        public PaymentPriceModalFromHistoryViewModel()
        {
            // Promotion and waiting-fee labels start hidden; UpdateFromHistory shows them only
            // when the history carries a positive amount.
            Property = new PaymentProperty
            {
                CompleteButton = new IconTextViewModel((async () =>
                 {
                     await PageMap.Navigation.PopModalAsync();
                 }))
                { Text = Strings.BtnBack },
                PromotionMoney = new LabelViewModel<double>()
                {
                    IsVisible = false
                },
                CustomerPay = new LabelViewModel<string>(),
                Postage = new LabelViewModel<string>(),
                WaitingFee = new LabelViewModel<double>()
                {
                    IsVisible = false
                },
            };

            RouteNotification = new LabelViewModel();
            RouteNotification.IsVisible = false;

            // Starts empty, and none of the code here adds tabs to it.
            HeaderTabList = new ObservableCollection<TabItemViewModel<VehicleTypeModel>>();
        }



        #endregion
        #region Public Func

        public async void UpdateFromHistory(HistoryModel history)
        {
            _history = history;
            Property.PromotionMoney.Text = history.Discount;
            // A discount of zero or less keeps the promotion row hidden.
            Property.PromotionMoney.IsVisible = history.Discount > 0;
            Property.Distance = Utils.ConvertDistanceToString(history.Distance);
            
            if (history.WaitingFee > 0)
            {
                Property.WaitingFee.IsVisible= true;
                Property.WaitingFee.Text = history.WaitingFee;
            }

            Property.CarType = history.CartypeVi;
            Title = Strings.CarType + ":" + Property.CarType;

            // The total comes from the parsed order, not from summing the fee fields below.
            var customerPay = HistoryUtils.GetHistoryTotalMoney(history.HistoryParserOrder);
            Property.CustomerPay.Text = Utils.FormatMoneyByThousand(customerPay);

            Property.Postage.Text = Utils.FormatMoneyByThousand(_history.TransportFee);
            if (_history.AdditionFee > 0)
            {
                // The surcharge is wrapped as a plus-type increase on the total transport fee, so
                // it can be listed like other price increases.
                var fee = new AdditionalFee().UpdateData(new Connect.Controller.OrderTrip.PriceIncreaseItem()
                {
                    IncreaseGroup = Connect.Controller.PriceTable.IncreaseGroupEnum.TotalTransportFee,
                    IncreaseMoney = _history.AdditionFee,
                    IncreaseType = Connect.Controller.PriceTable.IncreaseTypeEnum.Plus,
                });
                fee.FeeTypeName = Strings.TotalSurcharge;
                Property.DataSourceFees.Add(fee);
                Property.HasFees = true;
            }
        }
        #endregion
    }
}
