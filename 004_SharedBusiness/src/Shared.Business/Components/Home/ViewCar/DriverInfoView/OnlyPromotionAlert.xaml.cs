/*
 * Shows the active booking's vehicle discount in a framed alert, plus an optional route notice,
 * refreshed by calling Update.
 */
using Shared.Business.Components.Home.ViewCar.DriverInfoView;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Connect.Model;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.ViewCar.DriverInfoView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OnlyPromotionAlert : JFrame
    {
        /// <summary>
        /// Reads the session store on every access, so each Update uses the current booking.
        /// </summary>
        public ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public OnlyPromotionAlert()
        {
            InitializeComponent();
        }

        public void Update(bool isVisibleRouteAlert)
        {
            PromotionTitle.Text = string.Format(Strings.ViewCarPromotion, string.Empty);
            var promotion = ActiveBooked.VehicleInfo?.PercentSale;
            // A positive fixed amount is shown as VND money; otherwise the percentage is shown, so
            // 10 gives "10 %", and missing vehicle info gives " %".
            PromotionValue.Text = ActiveBooked.VehicleInfo?.MoneySale > 0 ? Utils.FormatMoneyByVnd(ActiveBooked.VehicleInfo.MoneySale) : $"{promotion} %";
            GridAlert.IsVisible = isVisibleRouteAlert;
            if (isVisibleRouteAlert)
            {
                // Set only while visible, so a hidden alert keeps its earlier text.
                LabelAlert.Text = ActiveBooked.Route.RouteOption.NotifyContent;
            }
        }
    }
}
