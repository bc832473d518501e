/*
 * Stores one route-to-vehicle record in a Realm database, keyed by Id, with every property
 * excluded from change-notification weaving.
 */
using System;
using PropertyChanged;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    public class RouteVehicleRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm uses Id as the primary key, so no two stored objects may share a value.
        /// </summary>
        [PrimaryKey, DoNotNotify]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a record may lack either timestamp.
        /// </summary>
        [DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }
        [DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }

        [DoNotNotify]
        public int RouteVehicleTypeId { get; set; }
        [DoNotNotify]
        public int RouteId { get; set; }
        [DoNotNotify]
        public int VehicleId { get; set; }
        [DoNotNotify]
        public int VehicleStt { get; set; }
        [DoNotNotify]
        public Boolean IsVehicleActive { get; set; }
        [DoNotNotify]
        public String RouteVehicleJson { get; set; }

        [DoNotNotify]
        public String CompanyIds { get; set; }
    }
}
