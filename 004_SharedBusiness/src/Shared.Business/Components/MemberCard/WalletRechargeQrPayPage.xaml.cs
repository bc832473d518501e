/*
 * Xamarin.Forms page that passes a tuple of a double and two strings to its view model once the
 * XAML has loaded, and logs when a cached image starts downloading and as it progresses.
 */
using Shared.Core.Extender;

namespace Shared.Business.Components.MemberCard
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class WalletRechargeQrPayPage : global::Shared.Core.Widget.LfContentPage
    {
        public WalletRechargeQrPayPage(global::System.Tuple<double, string, string> tuple)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the binding context is whatever the loaded XAML
            // assigned.
            this.BindingContext.CastObject<WalletRechargeQrPayPageViewModel>().Update(tuple);
        }

        private void CachedImage_OnDownloadStarted(object sender, FFImageLoading.Forms.CachedImageEvents.DownloadStartedEventArgs e)
        {
            Shared.Core.Log.Logger.Debug("CachedImage_OnDownloadStarted =>>>>>>>>>>>>>>>>>>>");
        }

        /// <summary>
        /// Logs once per progress event.
        /// </summary>
        private void CachedImage_OnDownloadProgress(object sender, FFImageLoading.Forms.CachedImageEvents.DownloadProgressEventArgs e)
        {
            Shared.Core.Log.Logger.Debug("CachedImage_OnDownloadProgress =>>>>>>>>>>>>>>>>>>>");
        }
    }
}
