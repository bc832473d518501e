/*
 * Declares an enum with two values, Deposit (0) and Withdrawals (1).
 */
namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    public enum PointExchangeType
    {
        Deposit,
        Withdrawals
    }
}
