namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Interface hỗ trợ loại bỏ các erro mà không hiển thị popup
    /// </summary>
    public interface IInvokeRelogin
    {
        bool IsRelogin { get; set; }
    }
}
