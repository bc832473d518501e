using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    /// <summary>
    /// Message gửi để login vào hệ thống
    /// </summary>
    public class LoginMessage1201 : AbstractSentMessage
    {
        /// <summary>
        /// Version client
        /// </summary>
        [PropertyIndex]
        public int Version { get; set; }

        [PropertyIndex(Index = 1)]
        public string Phone { get; set; }

        [PropertyIndex(Index = 2)]
        public string Password { get; set; }

        [PropertyIndex(Index = 3)]
        public string TokenKey { get; set; }

        [PropertyIndex(Index = 4)]
        public byte OsType { get; set; }

        /// <summary>
        /// String, JSON string, Tham số Option
        /// </summary>
        [PropertyIndex(Index = 5)]
        public string Options { get; set; }

        /// <summary>
        /// Int, Phiên bản lib save app
        /// </summary>
        [PropertyIndex(Index = 6)]
        public int LibVersion { get; set; }

        public override BaMessageType GetMessageType()
        {
            return BaMessageType.Login;
        }
    }

    public class LoginOptions
    {
        /// <summary>
        /// int, Ngôn ngữ app, do tài xế chọn trước đó. 0 Tiếng viết, 1 Tiếng anh, 2 Tiếng nhật, 3 Tiếng Hàn
        /// </summary>
        [Newtonsoft.Json.JsonProperty("language")]
        public int Language { get; set; }
    }
}
