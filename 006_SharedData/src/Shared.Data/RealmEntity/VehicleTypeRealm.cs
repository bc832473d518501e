/*
 * Defines a Realm-persisted vehicle type with Vietnamese and English names, seat count, icon and
 * marker data, ordering and owning company. Its properties opt out of Fody change notification,
 * and a JSON string field carries extra data that Realm stores as text.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    /// <summary>
    /// AllMembers keeps every property from being removed by linker trimming, so the Realm schema
    /// can still find them all.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class VehicleTypeRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// As the primary key, Id must be unique among stored vehicle types. Upserts match existing
        /// rows on this value.
        /// </summary>
        [PrimaryKey]
        [PropertyChanged.DoNotNotify]
        public new int Id { get; set; }


        /// <summary>
        /// Nullable dates let a stored row leave its creation or update time unset.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }
        [PropertyChanged.DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }
        [PropertyChanged.DoNotNotify]
        public int VehicleTypeId { get; set; }
        [PropertyChanged.DoNotNotify]
        public string NameVi { get; set; }
        [PropertyChanged.DoNotNotify]
        public string NameEn { get; set; }
        [PropertyChanged.DoNotNotify]
        public int Seat { get; set; }
        [PropertyChanged.DoNotNotify]
        public string IconCode { get; set; }
        [PropertyChanged.DoNotNotify]
        public int IconResc { get; set; }
        [PropertyChanged.DoNotNotify]
        public string Description { get; set; }
        [PropertyChanged.DoNotNotify]
        public int Type { get; set; }
        [PropertyChanged.DoNotNotify]
        public int Orders { get; set; }
        [PropertyChanged.DoNotNotify]
        public string ListChild { get; set; }
        [PropertyChanged.DoNotNotify]
        public bool IsShowPrice { get; set; }
        [PropertyChanged.DoNotNotify]
        public string IcMarkerUrl { get; set; }

        [PropertyChanged.DoNotNotify]
        public int MarkerRotation { get; set; }

        [PropertyChanged.DoNotNotify]
        public int CompanyId { get; set; }

        /// <summary>
        /// Realm stores this as plain text, so the data must be serialised before saving and parsed
        /// again after reading.
        /// </summary>
        [PropertyChanged.DoNotNotify]
        public string VehicleTypeJson { get; set; }

        /// <summary>
        /// Realm calls this public parameterless constructor when it builds objects from query
        /// results.
        /// </summary>
        public VehicleTypeRealm()
        {
        }
    }
}
