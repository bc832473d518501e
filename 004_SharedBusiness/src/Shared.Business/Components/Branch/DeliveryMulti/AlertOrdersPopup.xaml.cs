/*
 * Collects order notifications into one popup and shows it only once. Later notifications are
 * added to the open popup, and a tap closes it.
 */
using System;
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertOrdersPopup
    {
        public AlertOrdersPopup()
        {
            InitializeComponent();
            // Reads the view model only after InitializeComponent, once the XAML-built
            // BindingContext exists.
            ViewModel = BindingContext.CastObject<AlertCancelOrderViewModel>();
        }

        public AlertCancelOrderViewModel ViewModel { get; set; }

        public async void Show(OrderNotifyItemViewModel model)
        {
            ViewModel.Add(model);
            // The item is added first, so a notification that arrives while the popup is open
            // still appears without reopening it.
            if (LfPopupPage.IsShowing(this)) return;
            await LfPopupPage.Show(this);
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            await LfPopupPage.DismissAsync();
        }
    }
}
