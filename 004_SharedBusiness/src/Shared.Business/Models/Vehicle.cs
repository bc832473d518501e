/*
 * Plain data classes for a vehicle, for the live booking info that extends it, and for a driver,
 * with settable properties only.
 */
using System.Collections.Generic;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Models
{
    public class Vehicle
    {
        public string VehicleNo { get; set; }
        public string VehiclePlate { get; set; }
        public string VehicleName { get; set; }
        public string VehicleTypeName { get; set; }
        public string VehicleColor { get; set; }
        public int SeatNumber { get; set; }
    }

    public class VehicleInfo : Vehicle
    {
        public string VehicleImage { get; set; }
        public string LinkViewCar { get; set; }
        public int CarType { get; set; }
        public int Status { get; set; }
        public int Price { get; set; }
        public int TotalMoney { get; set; }
        public int MoneySale { get; set; }
        public int PercentSale { get; set; }
        public float Distance { get; set; }
        public bool IsEstimatePrice { get; set; }
        public double CurrentLat { get; set; }
        public double CurrentLng { get; set; }
        /// <summary>
        /// Separate from CurrentLat and CurrentLng; nothing here keeps them in step.
        /// </summary>
        public Position CurrentLocation { get; set; }
        public Position PreLocation { get; set; }
        /// <summary>
        /// Starts as an empty list, which AddBookedVehicle in VehicleInfoExtender relies on when it
        /// checks and adds plates.
        /// </summary>
        public List<string> LstVehiclePlates { get; set; } = new List<string>();
    }

    /// <summary>
    /// DriverInfo does not derive from Vehicle; its VehicleName and VehicleColor are its own
    /// properties.
    /// </summary>
    public class DriverInfo
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public string AvatarLink { get; set; }
        public string DriverCode { get; set; }
        public float Rating { get; set; }
        public int CompanyId { get; set; }
        public string VehicleName { get; set; }
        public string VehicleColor { get; set; }
    }
}
