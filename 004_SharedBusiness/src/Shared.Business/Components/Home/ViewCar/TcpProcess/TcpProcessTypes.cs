using Shared.Business.Protocol.Tcp;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    /// <summary>LoginStatus of AckLoginMessage2101.</summary>
    public enum LoginState
    {
        UserIsNull = 0,
        OK = 1,
        UserWrongPass = 2,
        UserLock = 3
    }

    public static class OperatorId
    {
        public const int MAIN_THREAD = AbstractProcessedMessage.HandlerWhatReceived;
    }

    /// <summary>SearchOption of InitBookMessage1209.</summary>
    public enum SearchOption : byte
    {
        SearchViewCar = 1
    }

    /// <summary>Geo type nibble of InitBookMessage1209.RouteType when the source is in no landmark.</summary>
    public enum ViewType
    {
        ViewTypeMapDefault = 0
    }
}
