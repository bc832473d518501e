namespace Shared.Business.Storage.Constant
{
    public enum BookingFragmentByTrip
    {
        None,

        Start = 1,

        BackFormConfirm = 2,

        ErrorViewCar = 4,
        BackFromViewCar = 8,
        //Bị lỗi ở view car nhưng state là doingDone nên chỉ back
        BackFromViewCarWhenError = 12,   //ErrorViewCar | BackFromViewCar

        NoCar = 16,
        BackFromViewCarWhenNoCar = 24,       //NoCar | BackFromViewCar

        Cancel = 32,
        BackFromViewCarWhenCancel = 40,      //Cancel | BackFromViewCar

        BackWithDoneStatus = 64,
        BackWithDoneStateAndLoad = 65,
        BookAgainFromHistory = 128,
        NewHome = BookAgainFromHistory,
        BackToDashboard = 256,
        BackToDashboardViewCarWhenNoCar = 280,
    }
}
