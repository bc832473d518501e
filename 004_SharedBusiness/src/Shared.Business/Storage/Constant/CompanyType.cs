/*
 * Company kinds; Home is an alias of Normal, both 0, so they compare equal.
 */
namespace Shared.Business.Storage.Constant
{
    public enum CompanyType
    {
        Normal = 0,
        Home = Normal,
        Favorite = 1,
        Block = 2
    }
}
