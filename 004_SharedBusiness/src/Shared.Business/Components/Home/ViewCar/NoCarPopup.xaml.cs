/*
 * Popup for when no car is available, offering a call or a retry; closing it without retry sets a
 * parameter-store flag and asks the process to show the booking fragment.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Resources;


namespace Shared.Business.Components.Home.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoCarPopup : LfPopupPage
    {
        private readonly ViewCarTcpProcess _process;

        private bool _isRetrying;

        /// <summary>
        /// Key flagged on close; the call tap switches it from the price-reload default.
        /// </summary>
        private ParameterStoreKey _parameterStoreKey = ParameterStoreKey.ReLoadPriceAndSaleOff;

        public NoCarPopup(ViewCarTcpProcess process = null, string s = null)
        {
            InitializeComponent();

            // Null or blank text keeps the label's XAML text.
            if (!string.IsNullOrWhiteSpace(s))
            {
                AlertLabel.Text = s;
            }

            _process = process;
        }

        private async void CallPhone_OnTapped(object sender, EventArgs e)
        {
            _parameterStoreKey = ParameterStoreKey.NoCarPopupCallPhone;
            await DismissAll();
        }

        private async void Retry_OnTapped(object sender, EventArgs e)
        {
            // Set before dismissing so that OnDisappearing, if the dismissal raises it, skips the
            // no-car fallback.
            _isRetrying = true;
            await DismissAll();
            // With no process supplied, retry only closes the popup.
            _process?.RetryBooking(false, true);
        }

        protected override void OnDisappearing()
        {
            if (!_isRetrying)
            {
                ParameterStore.Set(_parameterStoreKey, true);
                _process?.ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
            }

            // Cleared so a later disappearance runs the fallback again.
            _isRetrying = false;
        }
    }
}
