/*
 * Whether a company promotion is active; 0 means Inactive.
 */
namespace Shared.Connect.Controller.ApiPromotion
{
    public enum CompanyPromotionStatusEnum
    {
        Inactive = 0,
        Active = 1,
    }
}
