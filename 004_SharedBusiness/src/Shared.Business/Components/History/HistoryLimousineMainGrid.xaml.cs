/*
 * Shows a limousine booking history page in a web view and switches to an error view when offline
 * or when loading fails. The view model builds the page address from configuration and the session
 * user's phone. The constructor loads the XAML before reading the binding context, and the
 * navigation handlers swap the web view for the error view.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Syncfusion.SfBusyIndicator.XForms;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryLimousineMainGrid : MainGrid
    {
        public HistoryLimousineMainGrid()
        {
            InitializeComponent();
            BindingContext.CastObject<HistoryLimousineViewModel>().Update();
        }
        /// <summary>
        /// Checked before each navigation, so when offline the page is hidden at once rather than
        /// after a failed load.
        /// </summary>
        void WebviewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (!Utils.IsNetConnected())
            {
                Busyindicator.IsVisible = false;
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;

            }
        }

        void WebviewNavigated(object sender, WebNavigatedEventArgs e)
        {
            // The busy indicator is hidden on every completion, whether or not it succeeded. On
            // success the web view stays visible.
            Busyindicator.IsVisible = false;
            if (e.Result != WebNavigationResult.Success)
            {
                XErrorView.IsVisible = true;
                XWebView.IsVisible = false;
            } 
        }
    }

    public class HistoryLimousineViewModel : Shared.Core.MVVM.ViewModel
    {
        private string _webUrl;
        public string WebUrl
        {
            get => _webUrl;
            set => SetProperty(ref _webUrl, value);
        }


        /// <summary>
        /// Joins the DOMAIN_LIMOUSINE setting with the current session user's phone, passed as the
        /// userName query value.
        /// </summary>
        public void Update()
        {
            WebUrl = "http://" +Config.ConfigParam.GetString("DOMAIN_LIMOUSINE") + "/customer/history?userName=" + SessionStore.User.Phone;
            Shared.Core.Log.Logger.Debug("WebUrl ==="+ WebUrl);

        }
    }

}
