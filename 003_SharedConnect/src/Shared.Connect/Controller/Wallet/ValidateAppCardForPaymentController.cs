/*
 * Binds the card validation request for payment to its response.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Wallet
{
    public class ValidateAppCardForPaymentController : HttpJsonAction<ValidateAppCardForPaymentRequest,
        ValidateAppCardForPaymentResponse>
    {
    }
}
