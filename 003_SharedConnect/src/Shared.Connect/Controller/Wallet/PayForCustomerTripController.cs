/*
 * Binds the pay-for-customer-trip request and response types to HttpJsonAction, and the class adds
 * nothing else.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Wallet
{
    public class PayForCustomerTripController : HttpJsonAction<PayForCustomerTripRequest, PayForCustomerTripResponse>
    {

    }
}
