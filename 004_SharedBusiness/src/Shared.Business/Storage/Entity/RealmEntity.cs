/*
 * Base Realm record with an integer primary key and optional create and update timestamps.
 */
using System;
using Realms;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Entity
{
    public class RealmEntity : IRealmEntity
    {
        [PrimaryKey]
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        /// <summary>
        /// Reports false for the default Id of 0 and for any negative Id.
        /// </summary>
        public bool IsAvailable => Id > 0;
    }
}
