/*
 * Defines a locally stored Realm record for one utility service line: its name, unit price, total
 * price, amount and the book it belongs to. All properties opt out of Fody change notification.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class UtilitiesServiceRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm keeps Id unique. Adding a second object with the same Id fails unless the write is
        /// done in update mode.
        /// </summary>
        [PrimaryKey]
        [PropertyChanged.DoNotNotify]
        public new int Id { get; set; }
        [PropertyChanged.DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }
        [PropertyChanged.DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }
        [PropertyChanged.DoNotNotify]
        public int ServerId { get; set; }
        [PropertyChanged.DoNotNotify]
        public string Name { get; set; }
        [PropertyChanged.DoNotNotify]
        public double Price { get; set; }
        [PropertyChanged.DoNotNotify]
        public double TotalPrice { get; set; }
        [PropertyChanged.DoNotNotify]
        public string Details { get; set; }
        [PropertyChanged.DoNotNotify]
        public int Amount { get; set; }
        [PropertyChanged.DoNotNotify]
        public int BookIdRealm { get; set; }
        [PropertyChanged.DoNotNotify]
        public string BookCode { get; set; }

        /// <summary>
        /// Realm needs this public parameterless constructor to build instances when it reads
        /// stored rows.
        /// </summary>
        public UtilitiesServiceRealm()
        {
        }
    }
}
