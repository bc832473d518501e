namespace Shared.Connect.Constant
{
    /// <summary>
    /// How a TCP message is handled: Looper ones (ping) are repeated and not logged unless asked,
    /// Connection ones open a session.
    /// </summary>
    public enum PriorityType
    {
        None,
        Connection,
        Looper,
        WaitConnect,
    }

    /// <summary>
    /// Whether a TCP message belongs to a session (sent after the login answered a session key).
    /// </summary>
    public enum CipherType : byte
    {
        None = 0,
        NotSessionKey = 1,
        SessionKey = 2,
    }

    public enum CallbackType
    {
        SocketMessageReceive,
        SentSuccess,
        SentFail,
        Error,
        Timeout,
    }

    public enum TimeoutType
    {
        None,
        RecvFail,
    }

    public static class MessageType
    {
        public const Tcp.BaMessageType PingMessageType = Tcp.BaMessageType.Ping;
    }
}
