using System;
using System.Collections.Generic;
using Shared.Connect;
using Shared.Data.Interface;
using Shared.Business.Models;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Entity;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Tcp.Reader;
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Storage.Bo
{
    public class ScheduleOrderRealmEntity : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public BaAddress SrcAddress { get; set; }
        public BaAddress DstAddress { get; set; }
        public BaAddress DstAddress2 { get; set; }
        public int VehicleId { get; set; }
        public int CountCar { get; set; }
        public DateTimeOffset CaughtTime { get; set; }
        public string Comment { get; set; }
        public PromotionStore PromotionStore { get; set; }
        public int PriceMin { get; set; }
        public int PriceMax { get; set; }
        public bool IsVehicleReturn { get; set; }
        public string BookId { get; set; }
        public BookedStep State { get; set; }
        public TripStep TripStep { get; set; }
        public int Distance { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
        public string Estimates { get; set; }
        public bool IsCatcherCar { get; set; }
        public int RouteId { get; set; }
        public int LandmarkId { get; set; }

        /// <summary>
        /// Dựa trên công ty người booked.
        /// </summary>
        public int CompanyId { get; set; }

        /// <summary>
        /// Polyline trên bản đồ drop lên map.
        /// </summary>
        public string Polyline { get; set; }
        
        /// <summary>
        /// Polyline trên bản đồ drop lên map.
        /// </summary>
        public string Polyline2 { get; set; }

        /// <summary>
        /// User id de phan biet cho nguoi order dum hay khong.
        /// </summary>
        public string UserId { get; set; }
    }

    public class ScheduleOrder : ScheduleOrderRealmEntity
    {
        public VehicleInfo VehicleInfo { get; set; }
        public DriverInfo DriverInfo { get; set; }
        public DoneInfo DoneInfo { get; set; }

        /// <summary>
        /// Trưởng hợp đơn hàng thuộc vào nhiều dịch vụ cuốc xe, cần lưu thêm thông tin vé đàng sau
        /// </summary>
        public List<VehicleWithPriceV3> ChildPrices { get; set; }

        public OrderTrip OrderTrip { get; set; }
    }
}
