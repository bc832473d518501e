/*
 * A Xamarin.Forms grid whose web view hides the busy indicator once any navigation finishes, and
 * on failure replaces the web view with an error view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletTabView : Grid
    {
        public WalletTabView()
        {
            InitializeComponent();
        }

        private void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            // Hidden on every result, so the spinner stops on failure too.
            Busyindicator.IsVisible = false;
            //if client can not load webpage
            if (e.Result != WebNavigationResult.Success)
            {
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            }
        }
    }
}
