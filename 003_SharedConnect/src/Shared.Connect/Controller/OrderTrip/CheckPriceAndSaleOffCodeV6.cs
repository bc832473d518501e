/*
 * Binds the V6 check to the V5 request and response types through BaseController.
 */
using Shared.Connect.ApiCore;

namespace Shared.Connect.Controller.OrderTrip
{
    public class CheckPriceAndSaleOffCodeV6Controller : BaseController<CheckPriceAndSaleOffCodeRequestV5,CheckPriceAndSaleOffCodeResponseV5>
    {
    }
}
