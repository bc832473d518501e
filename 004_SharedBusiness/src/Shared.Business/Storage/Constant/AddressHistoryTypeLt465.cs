namespace Shared.Business.Storage.Constant
{
    public enum AddressHistoryTypeLt465
    {
        //có thể bị trùng type address Favourite với type Home, Work, School
        History = 0,
        Favorite = 1,   //trong lịch sử
        Home = 2,       //trong lịch sử
        Work = 3,       //trong lịch sử
        School = 4      //trong lịch sử
    }
}
