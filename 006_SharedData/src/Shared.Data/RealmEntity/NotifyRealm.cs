/*
 * Defines a record that Realm persists, with TitleVi/TitleEn and ContentVi/ContentEn pairs, dates,
 * a link and a read flag. Each property is marked DoNotNotify, so the PropertyChanged weaver adds
 * no change events.
 */
using PropertyChanged;
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity
{
    public class NotifyRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm keys records by Id, so two stored records cannot share an Id value.
        /// </summary>
        [DoNotNotify]
        [PrimaryKey]
        public int Id { get; set; }

        [DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }

        [DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }

        [DoNotNotify]
        public int NewsId { get; set; }

        [DoNotNotify]
        public string Thumb { get; set; }

        [DoNotNotify]
        public string TitleVi { get; set; }

        [DoNotNotify]
        public string TitleEn { get; set; }

        [DoNotNotify]
        public string ContentVi { get; set; }

        [DoNotNotify]
        public string ContentEn { get; set; }

        [DoNotNotify]
        public long CreatedTime { get; set; }

        [DoNotNotify]
        public string ExternalLink { get; set; }

        [DoNotNotify]
        public bool IsMessageRead { get; set; }
    }
}
