namespace Shared.Business.Storage.Bo
{
    public enum UserState
    {
        None = 0,             //Thông tin user được kết nối mới chỉ từ trong app
        BackupFromReactNative = 1,      //Lần đầu tiên backup từ react native
        BackupFromZalmerex = 2,             //Lần đầu tiên backup từ zalmerex mobile
        UpdateFavorite = 4              //Đã update các công ty yêu tích và tần xuất hay chọn
    }
}
