/*
 * Persists one booking record in a Realm database so it can be read back as history: Realm stores
 * each public auto-property of this RealmObject subclass as a field, and the class implements the
 * shared IRealmEntity interface. Every property carries DoNotNotify, so the PropertyChanged weaver
 * adds no change notifications to it. Each property also carries Preserve, so a linker that sees
 * no direct use does not remove it.
 */
using PropertyChanged;
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// Realm reads and writes these members through reflection and generated accessors, so they can
    /// look unused to a linker; AllMembers keeps the whole class.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class BookedHistoryRealm : RealmObject, Interface.IRealmEntity
    {
        /// <summary>
        /// Realm treats Id as the primary key, so each stored object needs a distinct Id. Adding a
        /// second object with an Id already in the Realm fails unless it is added as an update,
        /// which overwrites the stored one.
        /// </summary>
        [PrimaryKey, DoNotNotify, Preserve]
        public int Id { get; set; }
        /// <summary>
        /// The two nullable dates can be stored as empty, while the non-nullable DateTimeOffset
        /// fields below always hold a value, the type's default if never set.
        /// </summary>
        [DoNotNotify, Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [DoNotNotify, Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        [DoNotNotify, Preserve]
        public int CompanyId { get; set; }
        [DoNotNotify, Preserve]
        public int CompanyKeyOfDriver { get; set; }
        [DoNotNotify, Preserve]
        public int VehicleId { get; set; }
        [DoNotNotify, Preserve]
        public DateTimeOffset CatchedTime { get; set; }
        [DoNotNotify, Preserve]
        public int CountCar { get; set; }
        /// <summary>
        /// Coordinates come in three groups: source (Src), destination (Dst) and a second
        /// destination (Dst2). An unset double reads back as 0, and an unset string as null.
        /// </summary>
        [DoNotNotify, Preserve]
        public double SrcLat { get; set; }
        [DoNotNotify, Preserve]
        public double SrcLng { get; set; }
        [DoNotNotify, Preserve]
        public string SrcLocationName { get; set; }
        [DoNotNotify, Preserve]
        public string SrcAddress { get; set; }
        [DoNotNotify, Preserve]
        public double DstLat { get; set; }
        [DoNotNotify, Preserve]
        public double DstLng { get; set; }
        [DoNotNotify, Preserve]
        public string DstLocationName { get; set; }
        [DoNotNotify, Preserve]
        public string DstAddress { get; set; }
        [DoNotNotify, Preserve]
        public double DstLat2 { get; set; }
        [DoNotNotify, Preserve]
        public double DstLng2 { get; set; }
        [DoNotNotify, Preserve]
        public string DstLocationName2 { get; set; }
        [DoNotNotify, Preserve]
        public string DstAddress2 { get; set; }
        [DoNotNotify, Preserve]
        public string Promotion { get; set; }
        [DoNotNotify, Preserve]
        public string Comment { get; set; }
        [DoNotNotify, Preserve]
        public int State { get; set; }
        [DoNotNotify, Preserve]
        public string BookCode { get; set; }
        [DoNotNotify, Preserve]
        public bool IsSchedule { get; set; }
        [DoNotNotify, Preserve]
        public string VehicleNo { get; set; }
        [DoNotNotify, Preserve]
        public string VehiclePlate { get; set; }
        [DoNotNotify, Preserve]
        public string DriverCode { get; set; }
        [DoNotNotify, Preserve]
        public string DriverName { get; set; }
        [DoNotNotify, Preserve]
        public string DriverPhone { get; set; }
        [DoNotNotify, Preserve]
        public float DriverRating { get; set; }
        [DoNotNotify, Preserve]
        public string DriverAvatar { get; set; }
        [DoNotNotify, Preserve]
        public DateTimeOffset UpdatedDate { get; set; }
        [DoNotNotify, Preserve]
        public string Estimates { get; set; }
        [DoNotNotify, Preserve]
        public bool IsShareBooking { get; set; }
        [DoNotNotify, Preserve]
        public bool IsCatcherCar { get; set; }
        [DoNotNotify, Preserve]
        public int MoneySale { get; set; }
        [DoNotNotify, Preserve]
        public int PercentSale { get; set; }
        [DoNotNotify, Preserve]
        public int TotalMoney { get; set; }
        [DoNotNotify, Preserve]
        public int RouteId { get; set; }
        [DoNotNotify, Preserve]
        public string PromotionStore { get; set; }
        [DoNotNotify, Preserve]
        public string BillCode { get; set; }
        [DoNotNotify, Preserve]
        public int TransportTripType { get; set; }
        [DoNotNotify, Preserve]
        public string PropertyExtension { get; set; }


        /// <summary>
        /// Realm needs a public parameterless constructor to build objects when it reads them from
        /// the database; Preserve keeps it from being stripped, since nothing in the code calls it
        /// directly.
        /// </summary>
        [Preserve]
        public BookedHistoryRealm()
        {

        }

    }
}
