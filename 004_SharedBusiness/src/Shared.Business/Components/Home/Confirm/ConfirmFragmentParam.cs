/*
 * Holds the inputs for the confirm screen: the chosen date and time, the action type, where to
 * return afterwards, an existing order, and the callbacks to run when booking.
 */
using System;
using Shared.Business.Storage.Bo;
using Shared.Connect.ApiCore;

namespace Shared.Business.Components.Home.Confirm
{
    public class ConfirmFragmentParam
    {
        public DateTimePicker DateTimePicker { get; set; }
        
        public DataActionType DataActionType { get; set; }
        
        public bool BackToDashboard { get; set; }

        /// <summary>
        /// Gets the action type along with the order, while BookNow gets only the order.
        /// </summary>
        public Action<DataActionType, ScheduleOrder> AddToCard { get; set; }
        
        public Action<ScheduleOrder> BookNow { get; set; }
        
        public ScheduleOrder OldScheduleOrder { get; set; }
    }
}
