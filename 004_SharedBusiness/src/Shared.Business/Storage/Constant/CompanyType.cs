namespace Shared.Business.Storage.Constant
{
    public enum CompanyType
    {
        Normal = 0,
        Favorite = 1,
        Block = 2
    }
}
