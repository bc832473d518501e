/*
 * Shows the fare summary of the session's active booking in a frame: distance, total, promotion
 * and price lines, and an optional route alert. The constructor sets whether the price detail
 * starts open. Update then fills every label from SessionStore.ActiveBooked, so it should run once
 * a booking with vehicle info is stored. Taps either toggle the detail section or open the payment
 * price modal for the booked trip.
 */
using System;
using Shared.Business.Config;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Constant;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;
using Strings = Shared.Core.Resources.Strings;

namespace Shared.Business.Components.Home.ViewCar.DriverInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceAlertViewDriver : JFrame
    {
        /// <summary>
        /// Read on each access, so every call sees the store's current booking rather than one
        /// captured at construction.
        /// </summary>
        private ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public PriceAlertViewDriver(bool isVisibleDetail)
        {
            InitializeComponent();

            DetailPrice.IsVisible = isVisibleDetail;
            DividerAlert.IsVisible = !DetailPrice.IsVisible;
        }

        public void Update(bool isVisibleRouteAlert)
        {
            Distance.Text = Main.BookingUtils.FormatDistance(ActiveBooked.VehicleInfo.Distance);
            TotalPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.TotalMoney);

            // Promotion
            var salePercent = ActiveBooked.VehicleInfo.PercentSale;
            // A sale percent of 15 fills the title slot with "(15%)"; zero or less leaves the slot
            // empty.
            TitlePromotion.Text = salePercent > 0
                ? string.Format(Strings.ViewCarPromotion, "(" + salePercent + "%)")
                : string.Format(Strings.ViewCarPromotion, string.Empty);
            PromotionPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.MoneySale);

            // Price
            string titlePrice;
            // Estimated prices always get the estimate title. With the fixed-price config, only
            // drop-off trips show the plain price title and others show the estimate title.
            // Without that config, the plain title is used.
            if (ActiveBooked.VehicleInfo.IsEstimatePrice)
                titlePrice = Strings.ViewCarEstimatePrice;
            else if (ConfigParam.GetConfirmConfig().IsFixPrice) // UsingFixedPrice
                titlePrice = ActiveBooked.BookTripType == BookTripType.Dropoff
                    ? Strings.ViewCarPrice
                    : Strings.ViewCarEstimatePrice;
            else
                titlePrice = Strings.ViewCarPrice;

            // The chosen title has one slot, filled with the sale text only when the booking's
            // promotion is valid.
            TitlePrice.Text =
                ActiveBooked.IsValidPromotion()
                    ? string.Format(titlePrice, Strings.SalesHasText) // text bonus
                    : string.Format(titlePrice, string.Empty);

            Price.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo?.Price);

            // Route Alert
            DetailAlert.IsVisible = isVisibleRouteAlert;
            // The alert text is read only when the alert is shown, so Route is not accessed
            // otherwise.
            if (isVisibleRouteAlert)
                LabelAlert.Text = ActiveBooked.Route.RouteOption.NotifyContent;

            PaymentDetailIcon.IsVisible = true;
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Flips the detail section, and the divider takes the new visibility.
            DetailPrice.IsVisible = !DetailPrice.IsVisible;
            DividerAlert.IsVisible = DetailPrice.IsVisible;
        }

        private void TotalPriceDetail_OnTapped(object sender, EventArgs e)
        {
            // With no vehicle info there is no fare to show, so no modal opens.
            if (ActiveBooked.VehicleInfo == null)
                return;
            PageMap.ShowPaymentPriceModalForCurrentTrip(ActiveBooked.BookCode);
        }
    }
}
