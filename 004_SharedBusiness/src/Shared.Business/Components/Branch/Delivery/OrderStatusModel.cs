/*
 * Holds the text and color for an order status, as used for display lookups. The parameterless
 * constructor gives a fallback of status None with the cancelled-status message and dark text
 * color.
 */
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Resources;
using Xamarin.Forms;
using Colors = Shared.Business.Resources.Colors;

namespace Shared.Business.Components.Branch.Delivery
{
    public class OrderStatusModel
    {
        public OrderStatus Status { get; set; }
        public string Msg { get; set; }
        public Color Color { get; set; }

        /// <summary>
        /// A default instance shows None with the cancelled text, not the OrderStatusNone text that
        /// the OrderUtils table uses.
        /// </summary>
        public OrderStatusModel()
        {
            Status = OrderStatus.None;
            Msg = Strings.StatusCancelled;
            Color = Colors.TextColorDark;
        }

        public OrderStatusModel(OrderStatus status, string msg, Color color)
        {
            Status = status;
            Msg = msg;
            Color = color;
        }
    }
}
