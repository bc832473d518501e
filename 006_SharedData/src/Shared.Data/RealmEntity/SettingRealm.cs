/*
 * Defines a Realm-persisted setting record: a string Key and Value pair tagged with an integer
 * DataType, stored under a unique Id with optional creation and update timestamps.
 */
using System;
using PropertyChanged;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    [Preserve(AllMembers = true)]
    public class SettingRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// PrimaryKey makes Id unique among stored SettingRealm objects.
        /// </summary>
        [DoNotNotify, Preserve, PrimaryKey]
        public int Id { get; set; }

        [DoNotNotify, Preserve]
        public DateTimeOffset? CreateDate { get; set; }
        [DoNotNotify, Preserve]
        public DateTimeOffset? UpdateDate { get; set; }
        [DoNotNotify, Preserve]
        public int DataType { get; set; }
        [DoNotNotify, Preserve]
        public string Key { get; set; }
        [DoNotNotify, Preserve]
        public string Value { get; set; }
    }
}
