/*
 * Defines a Realm-persisted record of a scheduled order. It holds company, vehicle and driver
 * details, a source point and two destination point groups, pricing integers, a state code and
 * polylines. Each value is a plain auto-property that Realm stores as a column.
 */
using Realms;
using System;

namespace Shared.Data.RealmEntity
{
	public class ScheduleOrderRealm : RealmObject, Interface.IRealmEntity
	{
		/// <summary>
		/// Realm rejects adding a second object with an existing Id unless the add is done in
		/// update mode.
		/// </summary>
		[PrimaryKey]
		public int Id { get; set; }
		/// <summary>
		/// These two dates are nullable, unlike CatchedTime and UpdatedDate, which fall back to
		/// default(DateTimeOffset) when never set.
		/// </summary>
		public DateTimeOffset? CreateDate { get; set; }
		public DateTimeOffset? UpdateDate { get; set; }
		public int CompanyId { get; set; }
		public int CompanyKeyOfDriver { get; set; }
		public int VehicleId { get; set; }
		public DateTimeOffset CatchedTime { get; set; }
		public int CountCar { get; set; }
		public double SrcLat { get; set; }
		public double SrcLng { get; set; }
		public string SrcLocationName { get; set; }
		public string SrcAddress { get; set; }
		public double DstLat { get; set; }
		public double DstLng { get; set; }
		public string DstLocationName { get; set; }
		public string DstAddress { get; set; }
		/// <summary>
		/// The second destination group mirrors the first; unset doubles read as 0, so an unused
		/// point looks like 0,0.
		/// </summary>
		public double DstLat2 { get; set; }
		public double DstLng2 { get; set; }
		public string DstLocationName2 { get; set; }
		public string DstAddress2 { get; set; }
		public string Promotion { get; set; }
		public string Comment { get; set; }
		public int State { get; set; }
		public string BookCode { get; set; }
		public string VehicleNo { get; set; }
		public string VehiclePlate { get; set; }
		public string VehicleTypeName { get; set; }
		public string VehicleName { get; set; }
		public string VehicleImage { get; set; }
		public string VehicleColor { get; set; }
		public int SeatNumber { get; set; }
		public string DriverInfo { get; set; }
		public DateTimeOffset UpdatedDate { get; set; }
		public string Estimates { get; set; }
		public bool IsShareBooking { get; set; }
		public bool IsCatcherCar { get; set; }
		/// <summary>
		/// Money and percent values are whole integers, so any fractional amount must be rounded
		/// before storing.
		/// </summary>
		public int MoneySale { get; set; }
		public int PercentSale { get; set; }
		public int TotalMoney { get; set; }
		public int RouteId { get; set; }
		public string PromotionStore { get; set; }
		public int OrderNumber { get; set; } // Số thứ tự
		public int LandmarkId { get; set; } // Id điểm mốc thanh toán
		public string Polyline { get; set; }
		public string Polyline2 { get; set; }
		public string UserId { get; set; }
		public int Distance { get; set; }
	}
}
