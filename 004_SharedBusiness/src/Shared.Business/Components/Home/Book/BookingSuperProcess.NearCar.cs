namespace Shared.Business.Components.Home.Book
{
    public partial class BookingSuperProcess
    {
        /// <summary>Starts the near-car updates without waiting for the nearest car's time.</summary>
        protected void RequestNearCar()
        {
            RequestNearCar(null);
        }
    }
}
