/*
 * Declares a Realm-stored landmark record with a polygon string, speed, distance multiplier,
 * timing values and a JSON string.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    public class LandmarkRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        /// <summary>
        /// Distinct from the primary key Id, so Realm does not keep LandmarkId unique.
        /// </summary>
        public int LandmarkId { get; set; }
        public string Polygone { get; set; }
        public int AddressSource { get; set; }
        public int AverageSpeed { get; set; }
        public float DistanceMultiplier { get; set; }
        public int AdditionTime { get; set; }
        public int SubType { get; set; }
        public string LandmarkJson { get; set; }
    }
}
