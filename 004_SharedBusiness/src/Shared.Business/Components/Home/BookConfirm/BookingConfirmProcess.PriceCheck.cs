/*
 * Offers an overload that checks price and promotion code for the given action type, always
 * passing false as the second argument.
 */
using System.Threading.Tasks;
using Shared.Connect.Constant;

namespace Shared.Business.Components.Home.BookConfirm
{
    public sealed partial class BookingConfirmProcess
    {
        public Task CheckPriceAndSaleOffCodeAsync(PromotionActionType type) => CheckPriceAndSaleOffCodeAsync(type, false);
    }
}
