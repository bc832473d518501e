using System;

namespace Shared.Business.Components.Home.Confirm
{
    public partial class ConfirmBookingFragmentProperty
    {
        public Action<object> TransportationTapCommand { get; set; }
    }
}
