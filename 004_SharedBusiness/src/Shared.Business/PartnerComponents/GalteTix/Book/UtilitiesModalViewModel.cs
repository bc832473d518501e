/*
 * Backs a modal list where the user picks quantities of utility items and sees a running total
 * price. A caller passes a UtilitiesModalParam to UpdateParam, which loads the item list and
 * computes the first total. The increase and decrease commands change an item's Amount, whose
 * setter recomputes that item's TotalPrice, and then the view model re-sums all items.
 * UpdateCommand hands the current list back through the param's callback.
 */
using Shared.Connect.Controller;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using System;
using System.Collections.ObjectModel;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    public class UtilitiesModalViewModel : ListViewViewModel<UtilityItemViewModel>
    {
        /// <summary>
        /// Null until UpdateParam runs.
        /// </summary>
        private UtilitiesModalParam Param; 

        private double _vmTotalPrice;
        public double VMTotalPrice
        {
            get { return _vmTotalPrice; }
            set { SetProperty(ref _vmTotalPrice, value); }
        }
        public bool IsHeaderVisible { get; set; }

        public DelegateCommand<UtilityItemViewModel> IncreaseAmount { get; set; }
        public DelegateCommand<UtilityItemViewModel> DecreaseAmount { get; set; }
        public DelegateCommand UpdateCommand { get; set; }
        public UtilitiesModalViewModel()
        {
            IsHeaderVisible = false;
            UpdateCommand = new DelegateCommand(UpdateExecute, 500);
            IncreaseAmount = new DelegateCommand<UtilityItemViewModel>((item) =>
            {
                item.Amount++;
                UpdateVmTotalPrice();
            }, 500);

            DecreaseAmount = new DelegateCommand<UtilityItemViewModel>((item) =>
            {
                // Amount never drops below zero here; a click at zero changes nothing and skips
                // the re-sum.
                if (item.Amount > 0)
                {
                    item.Amount--;

                    UpdateVmTotalPrice();
                }
            }, 500);
        }

        public void UpdateParam(UtilitiesModalParam param)
        {
            Param = param;
            this.DataSet = param.List.ToObservableCollection();

            // Summing here makes the total reflect any amounts already set on the incoming items.
            UpdateVmTotalPrice();

        }

        public void UpdateVmTotalPrice()
        {
            // Rebuilds the total from scratch rather than adjusting it, so it stays right however
            // many items changed; items at 37.5 and 10 give 47.5.
            VMTotalPrice = 0;

            foreach (var item in DataSet)
            {
                VMTotalPrice += item.TotalPrice;
            }
        }

        private void UpdateExecute()
        {
            // Hands over the collection the list shows, with its current amounts; if Param or
            // Callback is null, nothing happens.
            Param?.Callback?.Invoke(DataSet);
        }

    }

    public class UtilitiesModalParam
    {
        public ObservableCollection<UtilityItemViewModel> List { get; set; }
        public Action<ObservableCollection<UtilityItemViewModel>> Callback { get; set; }
    }

    public class UtilityItemViewModel : BindableBase
    {
        public UtilityItem Model { get; set; }
        public string UtilityName { get; set; }
        public string UtilityDescription { get; set; }
        public double UnitPrice { get; set; }

        private double _totalPrice;
        public double TotalPrice
        {
            get { return _totalPrice; }
            set
            {
                SetProperty(ref _totalPrice, value);
                UpdateVmTotalPrice?.Invoke();
            }
        }

        private int _amount;
        public int Amount
        {
            get { return _amount; }
            set
            {
                SetProperty(ref _amount, value);
                // TotalPrice follows Amount using the UnitPrice copied from the model in the
                // constructor: 3 at a unit price of 12.5 gives 37.5.
                TotalPrice = value * UnitPrice;
            }
        }

        public Action UpdateVmTotalPrice { get; set; }

        public UtilityItemViewModel(UtilityItem model)
        {
            Model = model;
            UnitPrice = model.UtilityPrice;
            UtilityDescription = model.UtilityDetails;
            UtilityName = model.UtilityName;

        }
    }
}
