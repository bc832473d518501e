/*
 * Fills a trip price panel from the session's active booking. The constructor chooses between the
 * price detail and the alert divider. Update copies distance, totals, promotion, payment method
 * and an optional route notice into the labels. Tapping the total opens the payment price modal
 * for the booking code.
 */
using System;
using Shared.Business.Components.Home.Main;
using Shared.Connect.Constant;
using Shared.Core.Utilities;
using Xamarin.Forms.Xaml;
using Shared.Business.Config;
using Shared.Business.Components.Home;
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Core.Resources;

namespace Shared.Business.Components.Home.ViewCar.TripInfoView
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[Obsolete("nâng cấp lên dùng PriceAlertViewV2")]
	public partial class PriceAlertView
	{
		/// <summary>
		/// Re-reads SessionStore on every access, so each Update uses the store's current booking
		/// instead of a copy held by the view.
		/// </summary>
		private Storage.ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

		public PriceAlertView(bool isVisibleDetail)
		{
			InitializeComponent();
			DetailPrice.IsVisible = isVisibleDetail;
			// The divider shows only when the detail is hidden, until Update resets it from the
			// alert text.
			DividerAlert.IsVisible = !DetailPrice.IsVisible;
		}

		public void Update(bool isVisibleRouteAlert)
		{
			Distance.Text = BookingUtils.FormatDistance(ActiveBooked.VehicleInfo.Distance);
			TotalPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.TotalMoney);

			var percentSale = ActiveBooked.VehicleInfo.PercentSale;
			TitlePromotion.Text = percentSale > 0
				? string.Format(Strings.ViewCarPromotion, $"({percentSale}%)")
				: string.Format(Strings.ViewCarPromotion, string.Empty);

			PromotionPrice.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.MoneySale);
			// The estimate flag wins first. Under fixed-price config, only ChuyenHangChuyenDi
			// trips get ViewCarPriceV2 and others get ViewCarEstimatePriceV2. Without it, the
			// title is ViewCarPriceV2.
			var title = ActiveBooked.VehicleInfo.IsEstimatePrice
				? Strings.ViewCarEstimatePrice
				: ConfigParam.GetConfirmConfig().IsFixPrice
					? ActiveBooked.BookTripType == BookTripType.ChuyenHangChuyenDi
						? Strings.ViewCarPriceV2
						: Strings.ViewCarEstimatePriceV2
					: Strings.ViewCarPriceV2;

			TitleLabel.Text = title;
			var paymentMethod = string.IsNullOrEmpty(ActiveBooked.OrderTrip?.PaymentMethodName)
				? Strings.CashPaymentMethod
				: ActiveBooked.OrderTrip.PaymentMethodName.GetLang();

			PaymentMethodLabel.Text = ActiveBooked.IsValidPromotion()
				? paymentMethod + Strings.SalesHasText
				: paymentMethod;

			Price.Text = Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo?.Price);

			// When false, LabelAlert keeps its previous text, so an earlier notice stays shown.
			if (isVisibleRouteAlert)
			{
				LabelAlert.Text = ActiveBooked.Route.RouteOption.NotifyContent;
			}

			// Label and divider hide together on null or empty text.
			LabelAlert.IsVisible = DividerAlert.IsVisible = !string.IsNullOrEmpty(LabelAlert.Text);

			PaymentDetailIcon.IsVisible = true;
		}

		private void TotalPriceDetail_OnTapped(object sender, EventArgs e)
		{
			if (ActiveBooked.VehicleInfo == null)
			{
				return;
			}

			PageMap.ShowPaymentPriceModalForCurrentTrip(ActiveBooked.BookCode);
		}
	}
}
