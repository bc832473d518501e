/*
 * Stores a named address as a Realm record with a map position, an image link and grouping and
 * sort values. Records are keyed by a local Id, with ServerId held separately, and no property
 * raises change notifications.
 */
using System;
using PropertyChanged;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    public class HighlightAddressRealm : RealmObject, IRealmEntity
    {
        [PrimaryKey]
        [DoNotNotify]
        public int Id { get; set; }

        [DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }

        [DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }

        [DoNotNotify]
        public int ServerId { get; set; }
        
        [DoNotNotify]
        public string Name { get; set; }

        [DoNotNotify]
        public string Address { get; set; }

        [DoNotNotify]
        public string Description { get; set; }

        /// <summary>
        /// Lat and Lng are single-precision floats, so stored coordinates keep only about seven
        /// significant digits.
        /// </summary>
        [DoNotNotify]
        public float Lat { get; set; }

        [DoNotNotify]
        public float Lng { get; set; }
        
        [DoNotNotify]
        public int SaleOff { get; set; }
        
        [DoNotNotify]
        public string ImageLink { get; set; }
        
        /// <summary>
        /// Group data is stored flat on each address, so every address in a group carries its own
        /// copy of GroupName and GroupSort.
        /// </summary>
        [DoNotNotify]
        public int GroupId { get; set; }
        
        [DoNotNotify]
        public string GroupName { get; set; }
        
        [DoNotNotify]
        public int GroupSort { get; set; }
        
        [DoNotNotify]
        public int Sort { get; set; }
        
        [DoNotNotify]
        public string ExtendJson { get; set; }
    }
}
