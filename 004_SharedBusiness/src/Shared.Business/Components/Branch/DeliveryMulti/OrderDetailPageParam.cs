/*
 * Carries an order detail page's inputs: a title, the order, an accepted flag and two callbacks.
 */
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;
using System;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class OrderDetailPageParam
    {
        public string Title { get; set; }
        public ScheduleOrder ScheduleOrder { get; set; }
        public bool IsAccept { get; set; }
        /// <summary>
        /// Receives the new status together with the order it applies to.
        /// </summary>
        public Action<OrderStatus, ScheduleOrder> UpdateStateAction { get; set; }
        public Action<ScheduleOrder> AcceptAction { get; set; }
    }
}
