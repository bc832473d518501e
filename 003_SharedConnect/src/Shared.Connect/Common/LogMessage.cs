/*
 * Records TCP messages both in TcpLogModelUtils and in the log file, tagged Sent or Recv. Messages
 * whose type has Looper priority are skipped unless Initialize(true) has been called. Sent and
 * Recv share the same logic apart from the tag.
 */
using Shared.Connect.Model;
using Shared.Core.Log;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Tcp;

namespace Shared.Connect.Common
{
    public static class LogMessage
    {
        private const string SentTag = "Sent";
        private const string RecvTag = "Recv";

        /// <summary>
        /// Starts false, so Looper-priority messages are suppressed until Initialize(true) is
        /// called.
        /// </summary>
        private static bool _allowPrintLogUpdateStatus;

        public static void Initialize(bool isUpdateState)
        {
            _allowPrintLogUpdateStatus = isUpdateState;
        }

        public static void Sent(BaMessage baMessage)
        {
            Sent(SentTag, baMessage);
        }

        private static void Sent(string tag, BaMessage baMessage)
        {
            if (!_allowPrintLogUpdateStatus
                && baMessage.Type.GetPriorityType() == PriorityType.Looper)
            {
                return;
            }

            var tcpLogModel = CreateTcpLogModel(baMessage);
            TcpLogModelUtils.Add(tcpLogModel);

            // For a message type named X with value 7, the file tag is "Sent-X(7)" and the model
            // key built below is "7(X)".
            Logger.WriteFile($"{tag}-{baMessage.Type.ToString()}({(int)baMessage.Type})", tcpLogModel.ResponseJson);
        }

        private static void Recv(string tag, BaMessage baMessage)
        {
            if (!_allowPrintLogUpdateStatus
                && baMessage.Type.GetPriorityType() == PriorityType.Looper)
            {
                return;
            }

            var tcpLogModel = CreateTcpLogModel(baMessage);
            TcpLogModelUtils.Add(tcpLogModel);

            Logger.WriteFile($"{tag}-{baMessage.Type.ToString()}({(int)baMessage.Type})", tcpLogModel.ResponseJson);
        }

        public static void Recv(BaMessage baMessage)
        {
            Recv(RecvTag, baMessage);
        }

        private static TcpLogModel CreateTcpLogModel(BaMessage baMessage)
        {
            // ContentData is serialized with default JsonConvert settings and stored as
            // ResponseJson for both directions.
            return new TcpLogModel
            {
                MessageType = baMessage.Type,
                Time = baMessage.Time,
                Key = $"{(int)baMessage.Type}({baMessage.Type})",
                ResponseJson = JsonConvert.SerializeObject(baMessage.ContentData)
            };
        }
    }
}
