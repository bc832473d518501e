/*
 * Declares the enums shared by the home, map, notification, trip-tab and delivery screens, across
 * several namespaces in one file. Two of them are Flags sets whose members are powers of two or
 * unions of them; the rest are plain choices.
 */
using System;

namespace Shared.Business.Components.Home.Book
{
    /// <summary>
    /// Bits combine: PaddingMap | AutoMoveLocation has value 3, and None (0) means neither.
    /// </summary>
    [Flags]
    public enum BookingFragmentFirstState
    {
        None = 0,
        PaddingMap = 1 << 0,
        AutoMoveLocation = 1 << 1
    }

    public enum BookHomeViewType
    {
        None,
        LandmarkNotSupport,
        CarTypeViewOnly
    }
}

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// Composite members are unions of single bits: ConfirmHistory is 2|4 = 6, ConfirmOrder 8|2 =
    /// 10 and ConfirmOrderHistory 10|4 = 14, so HasFlag(ConfirmHome) is true for all three and
    /// HasFlag(History) for 6 and 14.
    /// </summary>
    [Flags]
    public enum FragmentMap
    {
        None = 0,
        ViewCar = 1,
        ConfirmHome = 2,
        History = 4,
        ConfirmHistory = ConfirmHome | History,
        Order = 8,
        ConfirmOrder = Order | ConfirmHome,
        ConfirmOrderHistory = ConfirmOrder | History,
        MapTrip = 16,
        MapDelivery = 32
    }

    public enum UpdateChangeIndex
    {
        WaitCarVisibleRipple,
        WaitCarVisibleButton,
        DriverInfoUpdateVehicleInfo,
        DriverInfoUpdateEstimateTime,
        DriverInfoToFinish
    }

    public enum MainStoreKey
    {
        ConnectFuseLocation
    }
}

namespace Shared.Business.Components.Home.Main.Maps
{
    public enum CarTypeIconIndex
    {
        IcCarTracking = 0,
        IcCarTracking1 = 1,
        IcContractCar2 = 2,
        IcContractCar3 = 3,
        IcBikeNear = 4,
        IcSmartCar = 5,
        IcVipCar = 6,
        IcCarSevenSeat = 7,
        IcTruckCar = 8,
        IcTramCar = 9
    }
}

namespace Shared.Business.Components.Home.Main.Fcm
{
    /// <summary>
    /// Members carry explicit numbers, so reordering or inserting members doesn't change any
    /// existing value.
    /// </summary>
    public enum NotificationType
    {
        None = 0,
        Notification = 1,
        Promotion = 2,
        News = 3,
        NewsReceived = 4,
        DoneTrip = 5,
        BookScheduleSuccess = 6,
        BookScheduleCancel = 7,
        DriverInfoBookSchedule = 8,
        RefCodeConfirm = 9,
        RefCodeConfirmed = 10,
        UpdateSenderFee = 11
    }
}

namespace Shared.Business.Components.Home.Trips
{
    public enum TabItemKey
    {
        InDay,
        Schedule,
        History
    }

    public enum TabItemViewActionType
    {
        Reload,
        Update
    }
}

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public enum OrderListTabEnum
    {
        Server,
        Local
    }
}

namespace Shared.Business.Components
{
    public enum DataActionType
    {
        Add,
        Edit
    }

    /// <summary>
    /// Without explicit values, Unknown is 0 and thus the default of an unset field.
    /// </summary>
    public enum PermissionState
    {
        Unknown,
        Granted,
        Success,
        Failure
    }
}

namespace Shared.Business.Components.Common
{
    public enum PopupTypeEnum
    {
        Default,
        PopupLoginFail
    }
}
