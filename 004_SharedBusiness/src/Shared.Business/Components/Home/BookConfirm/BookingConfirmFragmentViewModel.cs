/*
 * Gives a parameterless price and promotion-code check that always uses
 * PromotionActionType.Normal.
 */
using System.Threading.Tasks;
using Shared.Connect.Constant;

namespace Shared.Business.Components.Home.BookConfirm
{
    public partial class BookingConfirmFragmentViewModel
    {
        protected Task CheckPriceAndSaleOffCode() => CheckPriceAndSaleOffCode(PromotionActionType.Normal);
    }
}
