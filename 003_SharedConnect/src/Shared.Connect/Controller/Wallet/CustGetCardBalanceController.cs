/*
 * Binds the card balance query to its request and response through HttpJsonAction.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.Wallet
{
    public class CustGetCardBalanceController : HttpJsonAction<CustGetCardBalanceRequest,
        CustGetCardBalanceResponse>
    {
    }
}
