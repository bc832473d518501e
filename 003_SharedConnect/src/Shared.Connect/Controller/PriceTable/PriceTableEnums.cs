/*
 * Price-table codes: the route error group, the increase group, and whether an increase is added
 * or is a percentage.
 */
namespace Shared.Connect.Controller.PriceTable
{
    public enum GroupErrorEnum
    {
        None = 0,
        Route = 1,
    }

    public enum IncreaseGroupEnum
    {
        None = 0,
        Weather = 1,
        Weight = 2,
        Time = 3,
        Debit = 4,
        ProductType = 5,
        LandMark = 6,
        TotalTransportFee = 7,
        Other = 8,
    }

    public enum IncreaseTypeEnum
    {
        /// <summary>
        /// No member is 0; Plus is 1.
        /// </summary>
        Plus = 1,
        Percent = 2,
    }
}
