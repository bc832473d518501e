/*
 * Builds the vehicle-type list shown in a popup while a booking is being confirmed, and records
 * the user's pick on the session's active booking. UpdateParam must run before anything else,
 * because it stores the param that every later step reads and fills DataSet. When the booking has
 * no child prices, each item gets only its active state and cost icon. Otherwise each item is
 * matched to its child price for the promotional price, original price, distance, promo code and
 * description. Tapping an item saves it on the booking, calls the caller's accept action and
 * closes the popup.
 */
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.MVVM;
using static Shared.Core.Resources.Strings;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.DataSource;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Business.Components.Home.Confirm
{
    public class VehicleTypeListViewModel : BindableLayoutViewModel<VehicleTypeModel>
    {
        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;
        public DelegateCommand OutSideCommand { get; set; }

        public DelegateCommand<VehicleTypeModel> ShowCostDetailPopupCommand { get; set; }

        private VehicleTypeParam Param { get; set; }

        private List<VehicleType> VehicleTypes => Param.VehicleTypes;

        public VehicleTypeListViewModel() : base()
        {
            OutSideCommand = new DelegateCommand(HideTypeCar, 500);
            ShowCostDetailPopupCommand = new DelegateCommand<VehicleTypeModel>(ShowCostDetailPopupExecute, 500);

            Title = VsdTitle;
        }
        /// <summary>
        /// Closes the current popup first, then opens the payment price modal for the chosen model,
        /// with false passed as the last argument.
        /// </summary>
        private void ShowCostDetailPopupExecute(VehicleTypeModel model)
        {
            LfPopupPage.Dismiss();
            PageMap.ShowPaymentPriceModal(model, ActiveBooked, false);
        }

        public void UpdateParam(VehicleTypeParam param)
        {
            Param = param;
            UpdateVehicles();
        }

        private void UpdateVehicles()
        {
            // With no vehicle types, DataSet and Title keep their previous values.
            if (VehicleTypes.Empty()) return;
            // No child prices means no per-vehicle prices to show, so the plain title is used and
            // each item only gets its active state and icon.
            if(ActiveBooked.ChildPrices.Empty())
            {
                Title = VsdTitle;

                DataSet = VehicleTypes.Select(type =>
                {
                    var model = new VehicleTypeModel(type)
                        .UpdateActive(Param.ActiveVehicleType.Model);
                    UpdateIconCostDetail(model, ActiveBooked);
                    return model;
                }).ToObservableCollection();

                return;
            }

            Title = SelectVehicleTitle;
            DataSet = VehicleTypes.Select(vehicle =>
            {
                // Find returns null when no child price has this vehicle's id, so PromotionCode
                // and Description then stay null.
                var item = ActiveBooked.ChildPrices.Find(item => item.CarType == vehicle.VehicleId);
                var config = ConfigParam.GetConfirmConfig();

                var priceStr = ConfirmProcess.FormatPriceByPromotionOfAllVehicle(ActiveBooked.DistanceAb, item, config.IsFixPrice);
                var priceOrigin = ConfirmProcess.FormatPriceOfAllVehicle(ActiveBooked.DistanceAb, item, true);
                var distanceStr = Utils.ConvertDistanceToString(ActiveBooked.DistanceAb);

                var vm = new VehicleTypeModel(vehicle)
                {
                    PriceEstimate = new LabelLabelViewModel<string, string, double>()
                    {
                        Text = priceStr,
                        IsVisible = !string.IsNullOrWhiteSpace(priceStr)
                    },
                    OriginPrice = priceOrigin,
                    Distance = distanceStr,
                    ShowOriginPrice = ActiveBooked.IsValidPromotion() && ActiveBooked.DistanceAb > 0,
                    PromotionCode = item?.SuggestSaleCode,
                    Description = item?.Description
                }.UpdateActive(Param.ActiveVehicleType.Model);
                UpdateIconCostDetail(vm, ActiveBooked);

                return vm;
            }).ToObservableCollection();
        }

        protected void UpdateIconCostDetail(VehicleTypeModel vm, ActiveBookedStore activeBooked)
        {
            // The icon shows only for a positive distance. Its colour is set only when a matching
            // increase entry exists: red if that entry lists any increase, primary if it lists
            // none. Without an entry, the colour is left as it was.
            vm.IconViewModel.IsVisible = activeBooked.DistanceAb > 0;
            var price = activeBooked.CarTypeIncreasePrices?.FirstOrDefault(item => item.CarType == vm.Model.VehicleId);
            if (price == null) return;
            vm.IconViewModel.TextColor = price.PriceIncreases.Count > 0
                ? Colors.RedMain
                : Core.Resources.Colors.Primary;
        }

        /// <summary>
        /// The vehicle type is stored on the booking before the promotion store is updated, and the
        /// accept action runs before the popup is dismissed.
        /// </summary>
        public override void ItemTappedExecute(VehicleTypeModel t)
        {
            ActiveBooked.VehicleType = t.Model;
            // Creates a promotion store when the booking has none, so Update is never called on
            // null.
            ActiveBooked.PromotionStore ??= new PromotionStore();
            ActiveBooked.PromotionStore.Update();
            Param.AcceptAction?.Invoke(t);
            HideTypeCar();
        }

        private void HideTypeCar()
        {
            LfPopupPage.Dismiss();
        }
    }
}
