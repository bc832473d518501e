/*
 * Command group, command source and highlighted address kind of a base request, each with None as
 * 0.
 */
namespace Shared.Connect.Controller
{
    public enum CommandGroupType
    {
        None = 0,
        OrderTrip = 1,
    }

    public enum CommandSource
    {
        None = 0,
        CustomerApp = 1,
    }

    public enum HighLightAddressTypeEnum
    {
        None = 0,
        HOME = 1,
        WORK = 2,
    }
}
