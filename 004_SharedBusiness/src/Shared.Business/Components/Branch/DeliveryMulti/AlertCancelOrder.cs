/*
 * Keeps a newest-first list of order notification items for a cancel-order alert view, and empties
 * it when the view disappears. Each item holds bindable title and display text, plus the local
 * time it was created.
 */
using Shared.Core.MVVM;
using Shared.Business.Storage.Bo;
using System;


namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class AlertCancelOrderViewModel : ListViewViewModel<OrderNotifyItemViewModel>
    {
        /// <summary>
        /// Creates the collection on first use, then inserts at index 0 so the latest notification
        /// is shown first.
        /// </summary>
        public void Add(OrderNotifyItemViewModel model)
        {
            if (DataSet == null)
            {
                DataSet = new System.Collections.ObjectModel.ObservableCollection<OrderNotifyItemViewModel>();
            }
            DataSet.Insert(0,model);

        }

        public override void OnDisappearView()
        {
            // Null-conditional because Add may never have run; clearing drops every item whenever
            // the view goes away.
            DataSet?.Clear();
        }
    }

    public class OrderNotifyItemViewModel : ViewViewModel<ScheduleOrder>
{
        private string _displayString;
        public string DisplayString
        {
            get => _displayString;
                set
            {
                    SetProperty(ref _displayString, value);
            }
        }
        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                SetProperty(ref _title, value);
            }
        }
        private string _dateTimeString;
        public string DateTimeString
        {
            get => _dateTimeString;
            set
            {
                SetProperty(ref _dateTimeString, value);
            }
        }

        public OrderNotifyItemViewModel(Action action = null, long timeDelayForSecondTap = 500) : base( action, timeDelayForSecondTap)
        {
            // Stamps creation time once, as local 24-hour hours:minutes followed by
            // day/month/year.
            DateTimeString = DateTime.Now.ToString("HH:mm dd/MM/yyyy");
        }


        
    }
}
