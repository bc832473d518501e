/*
 * Fills a promotion card from the session's active booking: the discount as a money amount or a
 * percentage, an optional route notice row, and the payment method name, falling back to the cash
 * label.
 */
using Shared.Business.Languages;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.TripInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnlyPromotionAlert : JFrame
    {
        /// <summary>
        /// Read from SessionStore on each access, so every Update call sees the current booking.
        /// </summary>
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public OnlyPromotionAlert()
        {
            InitializeComponent();
        }

        public void Update(bool isVisibleRouteAlert)
        {
            PromotionTitle.Text = string.Format(Strings.ViewCarPromotion, string.Empty);
            var percentSale = ActiveBooked.VehicleInfo?.PercentSale;
            // A null VehicleInfo makes this comparison false, so the percent branch shows just "
            // %"; MoneySale 0 with PercentSale 10 gives "10 %".
            PromotionValue.Text = ActiveBooked.VehicleInfo?.MoneySale > 0
                ? Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.MoneySale)
                : percentSale + " %";

            GridAlert.IsVisible = isVisibleRouteAlert;
            if (isVisibleRouteAlert)
            {
                // Route is read only when the row is shown.
                LabelAlert.Text = ActiveBooked.Route.RouteOption.NotifyContent;
            }

            var paymentMethodName = string.IsNullOrEmpty(ActiveBooked.OrderTrip?.PaymentMethodName)
                ? Strings.CashPaymentMethod
                : ActiveBooked.OrderTrip.PaymentMethodName.GetLang();
            PaymentMethodLabel.Text = paymentMethodName;
        }
    }
}
