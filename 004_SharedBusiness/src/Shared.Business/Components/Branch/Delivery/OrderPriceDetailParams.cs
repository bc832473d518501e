/*
 * Carries order price detail data: a list of named entries, each with a numeric value and a minus
 * flag, plus a fixed price that starts at -1.
 */
using System.Collections.Generic;

namespace Shared.Business.Components.Branch.Delivery
{
    public class OrderPriceDetailParams
    {
        public List<OrderPriceDetailItem> DataSource { get; set; }
        public double FixPrice { get; set; } = -1;
    }
    public partial class OrderPriceDetailItem
    {
        public string Name { get; set; }
        public double Value { get; set; }
        public bool IsMinus { get; set; }
    }
}
