/*
 * Holds a byte-serialized route, listed in SyncDataResponse.Routes, with indices 0 to 8.
 */
using System;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.Sync.Model
{
    public class RouteSync
    {
        [PropertyIndex(Index = 0)]
        public int RouteId { get; set; }

        [PropertyIndex(Index = 1)]
        public string RouteCode { get; set; }

        [PropertyIndex(Index = 2)]
        public string RouteNameVi { get; set; }

        /// <summary>
        /// This property is obsolete but still sits at index 3, so LandmarkId and the later fields
        /// keep indices 4 to 8.
        /// </summary>
        [PropertyIndex(Index = 3)]
        [Obsolete("Dùng trường NameLang")]
        public string RouteNameEn { get; set; }

        [PropertyIndex(Index = 4)]
        public int LandmarkId { get; set; }

        [PropertyIndex(Index = 5)]
        public int RouteOrder { get; set; }

        [PropertyIndex(Index = 6)]
        public int CompanyId { get; set; }

        /// <summary>
        /// RouteType is a byte here, while RouteSyncV7 uses the RouteType enum.
        /// </summary>
        [PropertyIndex(Index = 7)]
        public byte RouteType { get; set; }

        [PropertyIndex(Index = 8)]
        public string RouteJson { get; set; }
    }
}
