namespace Shared.Connect.Model
{
    public enum NetSystemType
    {
        Real, /*Dịch vụ thông thường*/
        Backup, /*Dịch vụ sao lưu khi dịch vụ thông thường lỗi*/
        Test, /*Dịch vụ thử nghiệm*/
        Demo /*Dịch vụ dùng app để demo*/
    }
}
