/*
 * Two reward kinds, 0 and 1; Increase is another name for BonusPoint (0).
 */
namespace Shared.Connect.Http
{
    public enum RewardType
    {
        BonusPoint,

        ExchangePointToMoney,

        Increase = BonusPoint
    }
}
