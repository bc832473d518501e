/*
 * Keeps a short, newest-first log of TCP messages in NetStore.Current.TcpLogModels. Each entry
 * records a key, message type, time and response JSON.
 */
using Shared.Connect.Tcp;
using Shared.Core.Interface;

namespace Shared.Connect.Model
{
    public static class TcpLogModelUtils
    {
        public static void Add(TcpLogModel model)
        {
            // Drops the oldest (last) entry once there are more than 30, so after each insert the
            // list holds at most 31 entries.
            if (NetStore.Current.TcpLogModels.Count > 30)
            {
                NetStore.Current.TcpLogModels.RemoveAt(NetStore.Current.TcpLogModels.Count - 1);
            }
            NetStore.Current.TcpLogModels.Insert(0, model);
        }
    }

    public class TcpLogModel : IKey<string>
    {
        public string Key { get; set; }

        public BaMessageType MessageType { get; set; } = BaMessageType.Unknown;

        public long Time { get; set; } = -1;

        public string ResponseJson { get; set; }
    }
}
