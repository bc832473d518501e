/*
 * Declares small enums used by the storage code, and IAddressHistory, the set of properties a
 * saved address entry exposes.
 */
using System;

namespace Shared.Business.Storage
{
    /// <summary>
    /// Each member is a separate bit, and BookingSyncAddress is 1; new members need the next powers
    /// of two (2, 4, ...) so they can be combined with OR and tested separately.
    /// </summary>
    [Flags]
    public enum StoreState
    {
        None = 0,
        BookingSyncAddress = 1 << 0
    }

    public enum CarTypeByRoute
    {
        Normal = 0,
        CAR_CONTRACT = 1,
        FRIEND_SHIP = 2
    }
}

namespace Shared.Business.Storage.Bo
{
    public enum Priority
    {
        Default,
        Normal,
        High
    }

    public enum HostRealmKey
    {
        GateWay1 = 1,
        GateWay2 = 2,
        CompanyMinor = 3
    }

    public enum RouteActive
    {
        Normal = 0,
        RouteActive = 1
    }

    public interface IAddressHistory
    {
        int Id { get; set; }
        string ServerId { get; set; }
        string AddressName { get; set; }
        float AddressLatitude { get; set; }
        float AddressLongitude { get; set; }
        string FormatAddress { get; set; }
        Shared.Connect.Constant.AddressHistoryType AddressType { get; set; }
        string CustomName { get; set; }
    }
}

namespace Shared.Business.Storage.Constant
{
    public enum AlertEmergencyType
    {
        Alert = 1,
        Warning = 2,
        AlertEmegencyV1 = 3
    }
}
