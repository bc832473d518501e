/*
 * Enumerates the TCP message codes, with outgoing messages in the 12xx range and incoming ones in
 * the 21xx range. Each primary member carries a BaMessageTypeAttribute giving three things: a
 * PriorityType, the message class bound to that code, and the CipherType used for it. The trailing
 * aliases give other names for the same numeric codes and do not repeat that metadata.
 */
using Shared.Connect.Constant;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;

namespace Shared.Connect.Tcp
{
    public enum BaMessageType
    {
        /// <summary>
        /// Unknown sits at -1, outside both code ranges, and binds no message class (null) and no
        /// cipher.
        /// </summary>
        [BaMessageTypeAttribute(PriorityType.None, null, CipherType.None)]
        Unknown = -1,
        
        #region Gửi

        /// <summary>
        /// Only Login, Relogin, CommandInfo, AckLogin and AckRelogin use CipherType.NotSessionKey;
        /// every other member with a message class uses SessionKey.
        /// </summary>
        [BaMessageTypeAttribute(PriorityType.Connection, typeof(LoginMessage1201), CipherType.NotSessionKey)]
        Login = 1201,

        [BaMessageTypeAttribute(PriorityType.None, typeof(InitBookMessage1209), CipherType.SessionKey)]
        InitBook = 1209,

        [BaMessageTypeAttribute(PriorityType.None, typeof(CatchCarMessage1203), CipherType.SessionKey)]
        CatchedCar = 1203,

        /// <summary>
        /// Ping, AckPing and TcpServerViewCar are the only PriorityType.Looper members, and Login
        /// and AckDriverMissed are the only Connection ones.
        /// </summary>
        [BaMessageTypeAttribute(PriorityType.Looper, typeof(PingMessage1205), CipherType.SessionKey)]
        Ping = 1205,

        [BaMessageTypeAttribute(PriorityType.None, typeof(AckOrderTripInfo1218), CipherType.SessionKey)]
        AckOrderTripInfo = 1218,

        [BaMessageTypeAttribute(PriorityType.None, typeof(ClientCancelMessage1251), CipherType.SessionKey)]
        ClientCancel = 1251,

        [BaMessageTypeAttribute(PriorityType.None, typeof(ReloginMessage1252), CipherType.NotSessionKey)]
        Relogin = 1252,

        [BaMessageTypeAttribute(PriorityType.None, typeof(DriverMissedMessage1254), CipherType.SessionKey)]
        DriverMissed = 1254,

        [BaMessageTypeAttribute(PriorityType.None, typeof(AckCommandInfoMessage2155), CipherType.NotSessionKey)]
        CommandInfo = 1255,

        #endregion

        #region Nhận

        /// <summary>
        /// Incoming codes start here at AckLogin (2101) and run to AckCommandInfo (2155).
        /// </summary>
        [BaMessageTypeAttribute(PriorityType.None, typeof(AckLoginMessage2101), CipherType.NotSessionKey)]
        AckLogin = 2101,

        [BaMessageTypeAttribute(PriorityType.None, typeof(AckInitBookMessage2102), CipherType.SessionKey)]
        AckInitBook = 2102,

        [BaMessageTypeAttribute(PriorityType.None, typeof(CarsInfoMessage2105), CipherType.SessionKey)]
        CarsInfo = 2105,

        [BaMessageTypeAttribute(PriorityType.None, typeof(InviteMessage2106), CipherType.SessionKey)]
        Invite = 2106,

        [BaMessageTypeAttribute(PriorityType.None, typeof(CatcherUserMessage2107), CipherType.SessionKey)]
        CatcherUser = 2107,

        [BaMessageTypeAttribute(PriorityType.None, typeof(AckReloginMessage2108), CipherType.NotSessionKey)]
        AckRelogin = 2108,

        [BaMessageTypeAttribute(PriorityType.Looper, typeof(AckPingMessage2109), CipherType.SessionKey)]
        AckPing = 2109,

        [BaMessageTypeAttribute(PriorityType.None, typeof(DoneInfoMessage2110), CipherType.SessionKey)]
        DoneInfo = 2110,

        [BaMessageTypeAttribute(PriorityType.None, typeof(AckClientCancelMessage2114), CipherType.SessionKey)]
        AckClientCancel = 2114,

        [BaMessageTypeAttribute(PriorityType.Looper, typeof(ServerViewCarMessage2115), CipherType.SessionKey)]
        TcpServerViewCar = 2115,

        [BaMessageTypeAttribute(PriorityType.None, typeof(OperatorDispatchingMessage2116), CipherType.SessionKey)]
        OperatorDispatching = 2116,

        [BaMessageTypeAttribute(PriorityType.None, typeof(ChangeDriverMessage2117), CipherType.SessionKey)]
        ChangeDriver = 2117,

        [BaMessageTypeAttribute(PriorityType.None, typeof(OrderTripMessage2118), CipherType.SessionKey)]
        OrderTripInfo = 2118,

        [BaMessageTypeAttribute(PriorityType.None, typeof(OperatorCancelMessage2151), CipherType.SessionKey)]
        OperatorCancel = 2151,

        [BaMessageTypeAttribute(PriorityType.Connection, typeof(AckDriverMissedMessage2154), CipherType.SessionKey)]
        AckDriverMissed = 2154,

        [BaMessageTypeAttribute(PriorityType.None, typeof(AckCommandInfoMessage2155), CipherType.SessionKey)]
        AckCommandInfo = 2155,

        #endregion

        #region Tên khác
        /// <summary>
        /// None shares -1 with Unknown, and each alias below reuses a primary member's value
        /// without a BaMessageTypeAttribute, so reading the attribute by field name finds it only
        /// under the primary names. Enum.ToString or Enum.GetName on a shared value may return
        /// either name.
        /// </summary>
        None = Unknown,
        /// <summary>
        /// Relogin1252 and Ack2101 put the numeric code in the name, and the upper-case names are a
        /// second naming style for the same values.
        /// </summary>
        Relogin1252 = Relogin,
        CATCHED_CAR = CatchedCar,
        CLIENT_CANCEL = ClientCancel,
        Ack2101 = AckLogin,
        LOGIN_ACK = AckLogin,
        INITBOOK_ACK = AckInitBook,
        CARS_INFO = CarsInfo,
        INVITE = Invite,
        CATCHER_USER = CatcherUser,
        RELOGIN_ACK = AckRelogin,
        DONE_INFO = DoneInfo,
        CANCEL_BOOK_ON_DISPATCH_ACK = AckClientCancel,
        SERVER_VIEW_CAR = TcpServerViewCar,
        OPERATOR_DISPATCHING = OperatorDispatching,
        CHANGE_DRIVER_REQ = ChangeDriver,
        ORDER_TRIP_INFO = OrderTripInfo,
        OPERATOR_CANCEL = OperatorCancel,
        DRIVER_MISSED = AckDriverMissed,
        COMMAND_ACK = AckCommandInfo,
        #endregion
    }
}
