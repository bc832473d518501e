/*
 * Booking steps numbered 0 to 10 in declaration order, so reordering members changes their
 * numbers.
 */
namespace Shared.Business.Storage.Constant
{
    public enum BookedStep
    {
        Start,
        Initbook,
        SignCar,
        CarsInfo,
        CaughtCar,
        Done,
        ClientCancel,
        OperatorCancel,
        DriverCancel,
        DriverMissed,
        Invite
    }
}
