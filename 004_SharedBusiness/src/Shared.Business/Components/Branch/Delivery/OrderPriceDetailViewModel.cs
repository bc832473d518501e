/*
 * Builds a bindable list of price lines and their total from an OrderPriceDetailParams, with a new
 * collection replacing the previous one on each UpdateParam call.
 */
using Shared.Core.MVVM;
using System.Collections.ObjectModel;

namespace Shared.Business.Components.Branch.Delivery
{
    public class OrderPriceDetailViewModel : BindableLayoutViewModel<OrderPriceDetailItem>
    {
        private double _totalMoney;

        public double TotalMoney
        {
            get
            {
                return _totalMoney;
            }
            set
            {
                SetProperty(ref _totalMoney, value);
            }
        }
        public void UpdateParam(OrderPriceDetailParams detailParams)
        {
            ObservableCollection<OrderPriceDetailItem> detailItems = new ObservableCollection<OrderPriceDetailItem>();
            double total = 0;
            foreach (OrderPriceDetailItem item in detailParams.DataSource)
            {
                // A FixPrice of zero or more overrides the item sum, but only if the source has at
                // least one item, since an empty source leaves the total at 0.
                if (detailParams.FixPrice >= 0)
                {
                    total = detailParams.FixPrice;
                }
                else if (item.IsMinus)
                {
                    total -= item.Value;
                }
                else
                {
                    total += item.Value;
                }
                detailItems.Add(item);
            }
            // Example: items +100 and minus 130 with FixPrice -1 give -30, which is shown as 0.
            if (total < 0) total = 0;
            TotalMoney = total;
            // Both bound properties change together, so the list and the total always come from
            // the same call.
            DataSet = detailItems;
        }
    }
}
