/*
 * Declares the dashboard tab-manager contract, with a selected index and view appear and disappear
 * hooks, plus enums naming route action kinds and dashboard bonus kinds.
 */
namespace Shared.Business.Components.Dashboard
{
    public interface IDashboardTabManager
    {
        int SelectedIndex { get; set; }

        void OnSelectionChanged(int index = 0);

        void OnAppearView();

        void OnDisappearView();
    }

    public enum RouteActionType
    {
        None,
        BookingCar,
        SelfDriving,
        BookingLimousine,
        MotorBike,
        Delivery,
        IsUpdate
    }

    public enum DashboardBonusType
    {
        Promotion,
        Advertise
    }
}
