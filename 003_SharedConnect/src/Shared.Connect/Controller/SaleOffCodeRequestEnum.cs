/*
 * Mode of a sale-off code request; Default is 0.
 */
namespace Shared.Connect.Controller
{
    public enum SaleOffCodeRequestEnum
    {
        Default = 0,
        BoCheck = 1,
    }
}
