/*
 * Declares a Realm-stored booking history record keyed by Id, plus a plain class holding one flag
 * that Realm does not persist because it is not a RealmObject.
 */
using Realms;
using System;
using Newtonsoft.Json.Linq;
using Shared.Data.Interface;
using Shared.Data.RealmEntity;

namespace Shared.Data.RealmEntity
{
    public class BookedHistoryRealmPropertyExtension
    {
        public bool IsEstimatePrice { get; set; }
    }

    public class BookOtherHistoryRealm : RealmObject,IRealmEntity
    {
        /// <summary>
        /// Realm does not generate primary keys, so callers assign Id, and adding a duplicate Id
        /// without update throws.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }

        public DateTimeOffset? CreateDate { get; set; }

        public DateTimeOffset? UpdateDate { get; set; }

        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        public string PaymentMethod { get; set; }

        public bool IsPayWithCard { get; set; }

        public long Datetime { get; set; }

        public string UserPhone { get; set; }

        public bool IsPin { get; set; }

    }
}
