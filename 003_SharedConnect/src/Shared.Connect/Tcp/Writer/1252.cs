/*
 * Outgoing relogin message whose six properties carry PropertyIndex tags for byte serialization,
 * and whose GetMessageType fixes its type as Relogin.
 */
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Writer
{
    public class ReloginMessage1252 : AbstractSentMessage
    {
        /// <summary>
        /// No Index is given here; the other properties use indexes 1 through 5.
        /// </summary>
        [PropertyIndex]
        public string Phone { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public byte ClientStep { get; set; }

        [PropertyIndex(Index = 3)]
        public bool IsRestartApp { get; set; }

        [PropertyIndex(Index = 4)]
        public string BookId { get; set; }

        /// <summary>
        /// Int, Phiên bản lib save app
        /// </summary>
        [PropertyIndex(Index = 5)]
        public int LibVersion { get; set; }

        /// <inheritdoc />
        public override BaMessageType GetMessageType()
        {
            return BaMessageType.Relogin;
        }
    }
}
