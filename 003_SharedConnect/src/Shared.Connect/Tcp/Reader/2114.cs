namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// Thông tin xác nhận đồng ý hủy chuyến của khách
    /// </summary>
    public class AckClientCancelMessage2114
    {
    }
}
