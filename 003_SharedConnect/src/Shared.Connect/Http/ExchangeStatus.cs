namespace Shared.Connect.Http
{
    /// <summary>
    /// Trạng thái khi thực hiện đổi điểm
    /// 1. Fail: Đổi điểm thất bại
    /// 2. Success: Đổi điểm thành công
    /// 3. MinPoint: Tài khoản không đủ điểm để đổi
    /// 4. NotActive: Tài khoản chưa kích hoạt
    /// </summary>
    public enum ExchangeStatus : byte
    {
        Fail = 0,
        Success = 1,
        MinPoint = 2,
        NotActive = 3
    }
}
