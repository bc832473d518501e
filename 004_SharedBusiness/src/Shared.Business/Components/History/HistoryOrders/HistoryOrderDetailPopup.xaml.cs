/*
 * Shows a history order's details in a popup: the constructor builds the page and passes the
 * optional parameter to the view model in its binding context, and a tap closes the popup.
 */
using System;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History.HistoryOrders
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryOrderDetailPopup : LfPopupPage
    {
        public HistoryOrderDetailPopup(OrderDetailParam param = null)
        {
            InitializeComponent();
            // The parameter may be null and is passed on unchanged.
            BindingContext.CastObject<HistoryOrderDetailViewModel>().UpdateParam(param);
        }

        private async void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {
            // Dismisses through a static call on LfPopupPage rather than through this instance.
            await LfPopupPage.DismissAsync();
        }
    }
}
