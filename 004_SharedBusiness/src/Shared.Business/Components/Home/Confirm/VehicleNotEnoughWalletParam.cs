/*
 * Carries the price items and vehicle types that the view model joins by VehicleId into its list.
 */
namespace Shared.Business.Components.Home.Confirm
{
    using System.Collections.Generic;
    using Connect.Controller.OrderTrip;
    using Storage.Bo;

    public class VehicleNotEnoughWalletParam
    {
        public List<CheckBeforeBookOrderItem> Prices { get; set; }

        public List<VehicleType> VehicleTypes { get; set; }
    }
}
