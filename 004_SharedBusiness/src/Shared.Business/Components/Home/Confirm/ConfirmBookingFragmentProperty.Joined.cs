using System;

namespace Shared.Business.Components.Home.Confirm
{
    public partial class ConfirmBookingFragmentProperty
    {
        public Action<object> TransportationTapCommand { get; set; }

        private Xamarin.Forms.View _header;
        private Xamarin.Forms.View _footer;

        // The views that a confirm fragment shows above and below its promotion banner.
        public Xamarin.Forms.View Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public Xamarin.Forms.View Footer
        {
            get => _footer;
            set => SetProperty(ref _footer, value);
        }
    }
}
