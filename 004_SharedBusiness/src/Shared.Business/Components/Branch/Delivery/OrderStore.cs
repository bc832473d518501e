/*
 * Process-wide singleton caching delivery option lists. Their producers are not shown here. Clear
 * resets all three lists to null, so readers must handle null before the lists are filled again.
 */
using System.Collections.Generic;
using Shared.Connect.Controller.OrderTrip;

namespace Shared.Business.Components.Branch.Delivery
{
    public class OrderStore
    {
        private OrderStore()
        {

        }

        public static OrderStore Current { get; } = new OrderStore();

        public List<ShipWeightConfigItemV2> WeightTypes { get; set; }
        public List<ShipPaymentTypeItemV2> PaymentTypes { get; set; }
        public List<ShipGoodsTypeItemV2> GoodsTypes { get; set; }

        public static void Clear()
        {
            Current.WeightTypes = null;
            Current.PaymentTypes = null;
            Current.GoodsTypes = null;
        }
    }
}
