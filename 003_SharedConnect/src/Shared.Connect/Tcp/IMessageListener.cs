using Shared.Connect.Constant;

namespace Shared.Connect.Tcp
{
    public interface IMessageReceived
    {
        void MessageReceived(byte[] message);

        void OnTcpError(BaMessage message);

        void OnFinishReceived();

        bool IsConnected();

        /// <summary>
        /// Yêu cầu hiển thị thông báo progress bar
        /// </summary>
        /// <param name="type">trạng thái yêu cầu</param>
        /// <param name="message">tin nhắn nhận được</param>
        bool PublicProgress(CallbackType type, BaMessage message);
    }
}
