/*
 * Binds ExchangePointToMoneyRequest to ExchangePointToMoneyResponse through HttpAction under the
 * method name ExchangePointToMoney.
 */
using Shared.Connect.Http.Core;

namespace Shared.Connect.Http
{
    public class ExchangePointToMoneyController : HttpAction<ExchangePointToMoneyRequest, ExchangePointToMoneyResponse>
    {
        public override string GetMethodName()
        {
            return "ExchangePointToMoney";
        }
    }
}
