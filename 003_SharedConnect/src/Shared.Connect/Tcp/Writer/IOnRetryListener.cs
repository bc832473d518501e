namespace Shared.Connect.Tcp.Writer
{
    public interface IOnRetryListener
    {
        //Điều kiện để tiếp tục thử lại gói tin
        bool IsCancel();

        //Hàm thực hiện gửi gói tin
        void OnFinish(AbstractSentMessage message);
    }
}
