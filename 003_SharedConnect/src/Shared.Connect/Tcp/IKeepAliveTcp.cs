namespace Shared.Connect.Tcp
{
    /// <summary>
    /// Interface dùng trong <see cref=" EntityClientBase"/> hỗ trợ gửi ping định kì đên server. 
    /// </summary>
    public interface IKeepAliveTcp
    {
        /// <param name="timeLooper">Thời gian để đợi đến khi gửi gói tiếp theo</param>
        void OnKeepAlive(int timeLooper);

        /// <summary>
        /// Gửi tin nhắn Ping cho server
        /// </summary>
        void OnFinishSent();
    }
}
