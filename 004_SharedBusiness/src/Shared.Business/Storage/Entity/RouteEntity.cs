/*
 * Realm record for one route entry. It ties a route id and code to a landmark and its RouteOrder
 * within a company, and keeps the route type, a JSON string and a language-keyed name.
 */
using System;
using Realms;
using Shared.Connect.Http.Sync.JsonModel;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Entity
{
    public class RouteEntity : IRealmEntity
    {
        /// <summary>
        /// Unlike RealmEntity, this Id has no PrimaryKey attribute.
        /// </summary>
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int RouteId { get; set; }
        public string RouteCode { get; set; }
        public int LandmarkId { get; set; }
        public int RouteOrder { get; set; }
        public int CompanyId { get; set; }
        public RouteType RouteType { get; set; }
        public string RouteJson { get; set; }

        public string NameLang { get; set; }
    }
}
