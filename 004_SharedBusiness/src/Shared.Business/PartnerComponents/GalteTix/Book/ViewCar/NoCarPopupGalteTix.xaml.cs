/*
 * Popup for a no-car result: calling closes it and flags a phone call, while retry closes it and
 * asks the process to rebook. When it closes without a retry, it sets a flag under the chosen key
 * and sends the process back to the book-taxi screen.
 */
using System;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Storage;
using Shared.Business.Storage.Constant;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book.ViewCar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoCarPopupGalteTix : LfPopupPage
    {
        private readonly ViewCarTcpProcess _process;
        private bool _isRetrying;

        public NoCarPopupGalteTix(ViewCarTcpProcess process = null)
        {
            InitializeComponent();

            _process = process;
        }

        private async void CallPhone_OnTapped(object sender, EventArgs e)
        {
            _parameterStoreKey = ParameterStoreKey.NoCarPopupCallPhone;
            await DismissAll();
        }

        private async void Retry_OnTapped(object sender, EventArgs e)
        {
            // Set before dismissing, so OnDisappearing skips the flag and the return to the
            // book-taxi screen.
            _isRetrying = true;

            await DismissAll();

            _process?.RetryBooking(false, true);
        }

        protected override void OnDisappearing()
        {
            if (!_isRetrying)
            {
                ParameterStore.Set(_parameterStoreKey, true);

                _process?.ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
            }

            // Reset so a later close without retry takes the fallback path again.
            _isRetrying = false;
        }

        /// <summary>
        /// Default key, used when the popup closes without a call-phone tap.
        /// </summary>
        private ParameterStoreKey _parameterStoreKey = ParameterStoreKey.ReLoadPriceAndSaleOff;
    }
}
