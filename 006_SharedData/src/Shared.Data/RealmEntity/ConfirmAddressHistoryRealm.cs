/*
 * Declares a Realm-stored address history entry keyed by Id, holding a name, float coordinates and
 * a formatted address string.
 */
using Realms;
using System;
using Newtonsoft.Json.Linq;
using Shared.Data.Interface;
using Shared.Data.RealmEntity;

namespace Shared.Data.RealmEntity
{
    public class ConfirmAddressHistoryRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        public string AddressName { get; set; }

        /// <summary>
        /// A float keeps about seven significant digits, which is roughly metre-level precision for
        /// a coordinate.
        /// </summary>
        public float AddressLatitude{ get; set; }

        public float AddressLongitude { get; set; }

        public string FormatAddress { get; set; }
    }
}
