/*
 * Loads the vehicles reported online for the current Company, shows each plate as a checkable row,
 * and writes the checked plates back to the active booking. OnCreateView starts the request. The
 * response sets WaitState to Error, to NoResult for an empty list, or to Success with the rows
 * built. On a successful load, a row starts checked when its plate is already in
 * SessionStore.ActiveBooked.RequiredPlates. Company must be set before OnCreateView, because the
 * request reads its CompanyKey.
 */
using System;
using System.Linq;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.ZDeveloper.UI
{
    public class VehicleOnlineViewModel: WaitListViewViewModel<VehicleOnlineItem>
    {
        public Company Company { get; set; }

        public DelegateCommand ConfirmCommand { get; set; }
        
        public VehicleOnlineViewModel()
        {
            ConfirmCommand = new DelegateCommand(()=>
            {
                // This replaces the whole list rather than merging, so a previously required plate
                // that is not shown in DataSet is dropped.
                SessionStore.ActiveBooked.RequiredPlates = DataSet.Where(item => item.IsChecked).Select(item => item.Plate).ToList();
                PageMap.GoToRoot();
            }, 500);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            GetAllVehicleOnline();
        }

        private async void GetAllVehicleOnline()
        {
            await new GetAllVehicleOnlineController()
                .OnSubscribe(new GetAllVehicleOnlineRequest
                {
                    CompanyId = Company.CompanyKey
                }).OnError((i, response) =>
                {
                    WaitState = Core.Widget.WaitViewState.Error;
                }).OnComplete(response =>
                {
                    // An empty result leaves DataSet as it was and only switches the view to the
                    // no-result state.
                    if (response.VehicleOnline.Count == 0)
                    {
                        WaitState = Core.Widget.WaitViewState.NoResult;
                        return;
                    }
                    WaitState = Core.Widget.WaitViewState.Success;
                    // A null RequiredPlates makes the null-conditional yield null, so the row
                    // starts unchecked. With RequiredPlates ["A"], plate "A" finds "A", which is
                    // not null, so the row is checked.
                    DataSet = response.VehicleOnline.Select(model => new VehicleOnlineItem()
                    {
                        Plate = model.VehiclePlate,
                        
                        IsChecked = SessionStore.ActiveBooked.RequiredPlates?.FirstOrDefault(s => s == model.VehiclePlate) != null
                    }).ToObservableCollection();
                });
        }

        public override void ItemTappedExecute(VehicleOnlineItem t)
        {
            // SetProperty on IsChecked raises change notification, so the row redraws. The choice
            // only reaches the booking when ConfirmCommand runs.
            t.IsChecked = !t.IsChecked;
        }
    }

    public class VehicleOnlineItem : BindableBase
    {
        private string _plate;

        public string Plate
        {
            get => _plate;
            set => SetProperty(ref _plate, value);
        }

        private bool _isChecked;

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }
    }
}
