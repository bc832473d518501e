/*
 * Trip progress steps numbered 0 to 5 in order, with Fail set apart at 127.
 */
namespace Shared.Business.Storage.Constant
{
    public enum TripStep
    {
        None = 0,
        Init = 1,
        WaitCar = 2,
        ViewCar = 3,
        Done = 4,
        ChangeDriver = 5,
        Fail = 127,
    }
}
