/*
 * Stores a booking code and a JSON text payload as a Realm record keyed by Id, with notification
 * weaving off for every property.
 */
using System;
using PropertyChanged;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    public class HistoryOnlineRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        [DoNotNotify]
        public int Id { get; set; }

        [DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }

        [DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }

        [DoNotNotify]
        public string BookingCode { get; set; }

        /// <summary>
        /// Stored as an int flag rather than a bool, and no range is enforced here.
        /// </summary>
        [DoNotNotify]
        public int IsDeleted { get; set; }

        [DoNotNotify]
        public string JsonContent { get; set; }
    }
}
