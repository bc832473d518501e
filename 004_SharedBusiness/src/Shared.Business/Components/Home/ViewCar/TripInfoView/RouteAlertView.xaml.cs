/*
 * Sets a route alert text and a payment method label for the active booking. If OrderTrip has no
 * payment method name, the label falls back to the cash payment method name. It adds the sales
 * suffix only when the booking has a valid promotion.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Shared.Core.Widget;

namespace Shared.Business.Components.Home.ViewCar.TripInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteAlertView : JFrame
    {
        public RouteAlertView()
        {
            InitializeComponent();
        }

        public void Update(string alert)
        {
            var activeBooked = SessionStore.ActiveBooked;
            LabelAlert.Text = alert;

            var paymentMethodName = string.IsNullOrEmpty(activeBooked.OrderTrip?.PaymentMethodName) ? Strings.CashPaymentMethod : activeBooked.OrderTrip.PaymentMethodName.GetLang();

            PaymentMethodLabel.Text = activeBooked.IsValidPromotion() ? $"{paymentMethodName}{Strings.SalesHasText}" : paymentMethodName;
        }
    }
}
