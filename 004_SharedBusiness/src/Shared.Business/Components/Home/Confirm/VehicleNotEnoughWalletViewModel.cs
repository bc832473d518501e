/*
 * Backs a popup that lists vehicles with their prices. UpdateParam stores the parameter and
 * rebuilds the list by pairing each price item with the vehicle type that shares its VehicleId.
 * Cancel closes the topmost popup, and accept closes it and then opens the wallet recharge link.
 */
namespace Shared.Business.Components.Home.Confirm
{
    using System;
    using System.Linq;
    using Connect.Controller.OrderTrip;
    using Core.MVVM;
    using Core.Resources;
    using Core.Utilities;
    using Microsoft.CSharp.RuntimeBinder;
    using Storage.Bo;
    using Syncfusion.DataSource.Extensions;
    using Xamarin.Forms;
    using Color = Xamarin.Forms.Color;

    public class VehicleNotEnoughWalletViewModel : BindableLayoutViewModel<VehicleNotEnoughWalletModel>
    {
        public DelegateCommand CancelCommand { get; set; }

        public DelegateCommand AcceptCommand { get; set; }

        public VehicleNotEnoughWalletParam Param { get; set; }

        public VehicleNotEnoughWalletViewModel()
        {
            CancelCommand = new DelegateCommand(() => { Dismiss(); });
            AcceptCommand = new DelegateCommand(() => { AcceptExecute(); });
        }

        /// <summary>
        /// Call this before the popup is shown. Param, Prices and VehicleTypes must be non-null, or
        /// UpdateVehicles throws.
        /// </summary>
        public void UpdateParam(VehicleNotEnoughWalletParam param)
        {
            Param = param;

            UpdateVehicles();
        }

        private void UpdateVehicles()
        {
            Title = Strings.SelectVehicleTitle;

            // The list keeps the order of Prices and drops any price with no matching type, so
            // prices for ids 1, 2 and 3 with types for 1 and 3 give two rows.
            var items = Param.Prices
                .Select((vehiclePrice) =>
                {
                    var vehicle = Param.VehicleTypes.Find(item => item.VehicleId == vehiclePrice.VehicleId);

                    if (vehicle == null)
                    {
                        return null;
                    }

                    return new VehicleNotEnoughWalletModel(vehicle, vehiclePrice);
                }).Where(model => model != null).ToObservableCollection();

            DataSet = items;
        }

        private async void AcceptExecute()
        {
            Dismiss();

            PageMap.ShowWalletRechargeLink();
        }

        /// <summary>
        /// Because it is static, it pops whatever popup is topmost on the shared navigation stack.
        /// </summary>
        private static async void Dismiss()
        {
            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
        }
    }
}
