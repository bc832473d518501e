/*
 * Realm record for one vehicle type offered by a company: display name, seat count, icon and
 * map-marker settings, sort order, price visibility and active flags, plus the VehicleTypeJson
 * string.
 */
using System;
using Realms;
using Shared.Connect.Constant;
using Shared.Data;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Entity
{
    public class VehicleTypeEntity : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int VehicleId { get; set; }
        public string NameLang { get; set; }
        public int Seat { get; set; }
        public string IconCode { get; set; }
        public int IconResc { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Type is a CarTypeByRoute value and is stored separately from VehicleId.
        /// </summary>
        public CarTypeByRoute Type { get; set; }
        public int Orders { get; set; }
        public bool IsShowPrice { get; set; }
        public string IcMarkerUrl { get; set; }
        public int MarkerRotation { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// DefaultActive and IsActive are independent booleans, and nothing in this record keeps
        /// them in step.
        /// </summary>
        public bool DefaultActive { get; set; }
        public bool IsActive { get; set; }
        public string VehicleTypeJson { get; set; }
    }
}
