/*
 * Declares a Realm-stored company record keyed by Id, holding contact details, a float Lat/Lng
 * location, parent and type codes, and a CompanyJson string.
 */
using Realms;
using System;
using Newtonsoft.Json.Linq;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    public class CompanyRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        public string Name { get; set; }

        public string Reputation { get; set; }

        public string Phone { get; set; }

        public string Logo { get; set; }

        public int ProvinceId { get; set; }

        public string Address { get; set; }

        public int ParentId { get; set; }

        public int CompanyKey { get; set; }

        public float Lat { get; set; }

        public float Lng { get; set; }

        public string TaxiType { get; set; }

        public int XnCode { get; set; }

        /// <summary>
        /// Realm stores CompanyJson as an ordinary string, and nothing in this class parses or
        /// validates it.
        /// </summary>
        public string CompanyJson { get; set; }

        public int CompanyType { get; set; }
    }
}
