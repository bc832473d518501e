/*
 * Popup page that hands an optional order parameter to its bound view model on creation and
 * dismisses itself when its tap gesture fires.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDriverInfoDetailPage : LfPopupPage
    {
        public OrderDriverInfoDetailPage(OrderDetailParam param = null)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the BindingContext is set up; a null param is
            // passed on as is.
            BindingContext.CastObject<OrderDriverInfoDetailViewModel>().UpdateParam(param);
        }

        /// <summary>
        /// Async void because it is an event handler.
        /// </summary>
        private async void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
            await DismissAsync();
        }
    }
}
