/*
 * Shows the active booking's total price in a tappable frame, adding extra title text when the
 * booking's promotion is valid. Update must be called to fill or refresh the labels. A tap runs
 * the supplied callback, or shows the trip's price detail if none was given.
 */
using System;
using Shared.Business.Storage;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml; 

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderWaitDriverPriceAlertFrame : JFrame
    {
        private readonly Action _tapped;
        /// <summary>
        /// Re-read from the session store on every access, so each Update or tap uses whichever
        /// booking is active at that moment.
        /// </summary>
        private ActiveBookedStore ActiveBooked => Storage.SessionStore.ActiveBooked;

        public OrderWaitDriverPriceAlertFrame(Action tapped = null)
        {
            _tapped = tapped;
            InitializeComponent();
        }
        public void Update()
        {
            TitlePrice.Text = ActiveBooked.IsValidPromotion() ? string.Format(Strings.OrderTotalPrice, Strings.SalesHasText) : string.Format(Strings.OrderTotalPrice, string.Empty);
            Price.Text = Utils.FormatMoneyByVnd(OrderUtils.GetTotalMoney(ActiveBooked.OrderTrip, ActiveBooked.PromotionStore));
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // With no callback, the frame falls back to its own price-detail view.
            if (_tapped == null)
            {
                OrderUtils.ShowPriceDetail(ActiveBooked.OrderTrip);
                return;
            }
            _tapped?.Invoke();
        }
    }
}
