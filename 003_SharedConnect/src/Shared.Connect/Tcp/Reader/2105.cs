using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Tcp.Reader
{
    /// <summary>
    /// [Recv] 2105 Xe đã nhận chuyến: thông tin xe và tài xế
    /// </summary>
    public class CarsInfoMessage2105 : ICarsInfoMessage, IMessageOfTrip
    {
        [PropertyIndex]
        public string BookId { get; set; }

        [PropertyIndex(Index = 1)]
        public bool HasCar { get; set; }

        [PropertyIndex(Index = 2)]
        public List<CarInfoModel> InfoMessages { get; set; }

        /// <summary>
        /// int, Số tiền được giảm
        /// </summary>
        [PropertyIndex(Index = 3)]
        public int MoneySale { get; set; }

        /// <summary>
        /// int, Phần trăm được giảm
        /// </summary>
        [PropertyIndex(Index = 4)]
        public int PercentSale { get; set; }

        /// <summary>
        /// int, Tổng tiền của chuyến
        /// </summary>
        [PropertyIndex(Index = 5)]
        public int TotalMoney { get; set; }

        /// <summary>
        /// String, JSON <see cref="CarsInfo2105PropertyExtension"/>
        /// </summary>
        [PropertyIndex(Index = 6)]
        public string PropertyExtension { get; set; }
    }

    public class CarsInfo2105PropertyExtension
    {
        [Newtonsoft.Json.JsonProperty("IsEstimatePrice")]
        public bool IsEstimatePrice { get; set; }
    }

    /// <summary>
    /// Thông tin một xe nhận chuyến
    /// </summary>
    public class CarInfoModel
    {
        [PropertyIndex]
        public string CarNo { get; set; }

        [PropertyIndex(Index = 1)]
        public string VehiclePlate { get; set; }

        /// <summary>
        /// int, Loại xe theo tuyến (CarTypeByRoute)
        /// </summary>
        [PropertyIndex(Index = 2)]
        public int SCarType { get; set; }

        /// <summary>
        /// int, Loại phương tiện
        /// </summary>
        [PropertyIndex(Index = 3)]
        public int CarType { get; set; }

        [PropertyIndex(Index = 4)]
        public byte CarState { get; set; }

        [PropertyIndex(Index = 5)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 6)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 7)]
        public float CurrentLat { get; set; }

        [PropertyIndex(Index = 8)]
        public float CurrentLng { get; set; }

        [PropertyIndex(Index = 9)]
        public string VehicleImage { get; set; }

        [PropertyIndex(Index = 10)]
        public string VehicleColor { get; set; }

        [PropertyIndex(Index = 11)]
        public string VehicleName { get; set; }

        [PropertyIndex(Index = 12)]
        public string VehicleTypeName { get; set; }

        [PropertyIndex(Index = 13)]
        public int SeatNumber { get; set; }

        /// <summary>
        /// float, Khoảng cách từ xe đến điểm đón (km)
        /// </summary>
        [PropertyIndex(Index = 14)]
        public float Distance { get; set; }

        [PropertyIndex(Index = 15)]
        public int Price { get; set; }

        [PropertyIndex(Index = 16)]
        public string LinkViewCar { get; set; }

        [PropertyIndex(Index = 17)]
        public string DriverCode { get; set; }

        [PropertyIndex(Index = 18)]
        public string DriverName { get; set; }

        [PropertyIndex(Index = 19)]
        public string DriverPhone { get; set; }

        [PropertyIndex(Index = 20)]
        public float DriverRating { get; set; }

        /// <summary>
        /// string, Ảnh đại diện tài xế
        /// </summary>
        [PropertyIndex(Index = 21)]
        public string ImageLink { get; set; }

        [PropertyIndex(Index = 22)]
        public int CompanyId { get; set; }
    }
}
