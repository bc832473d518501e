/*
 * Persists one application setting in Realm as a string key and value, identified by an integer
 * primary key, with optional creation and update timestamps; change notifications are suppressed.
 */
using PropertyChanged;
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class AppSettingRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// id
        /// </summary>
        [PrimaryKey]
        [Preserve]
        [DoNotNotify]
        public int Id { get; set; }

        /// <summary>
        /// 作成日
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }

        /// <summary>
        /// 更新日
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }

        /// <summary>
        /// Not marked as a key, so nothing here stops two records sharing an AppKey.
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public string AppKey { get; set; }

        /// <summary>
        /// Stored as plain text, so other types must be converted by callers.
        /// </summary>
        [Preserve]
        [DoNotNotify]
        public string Value { get; set; }
    }
}
