/*
 * Lists the system kinds with fixed numbers 0 through 6, one each.
 */
namespace Shared.Connect.Constant
{
    public enum SystemType
    {
        Online = 0,
        Driver = 1,
        BelvoTro = 2,
        Solsaza = 3,
        HN_SOLSAZA = 4,
        ZENMERO7Taxi_Passenger = 5,
        AlteTra = 6,
    }
}
