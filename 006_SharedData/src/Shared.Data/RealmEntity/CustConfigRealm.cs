/*
 * Stores per-customer configuration values as a Realm record keyed by Id, with every property
 * excluded from PropertyChanged notification weaving.
 */
using System;
using PropertyChanged;
using Realms;
using Shared.Data.Interface;

namespace Shared.Data.RealmEntity
{
    public class CustConfigRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm keeps Id unique for this type, and adding an object whose Id already exists throws
        /// unless it is added in update mode.
        /// </summary>
        [PrimaryKey]
        [DoNotNotify]
        public int Id { get; set; }

        [DoNotNotify]
        public DateTimeOffset? CreateDate { get; set; }

        [DoNotNotify]
        public DateTimeOffset? UpdateDate { get; set; }
        
        [DoNotNotify]
        public int ConfigCustId { get; set; }

        [DoNotNotify]
        public bool IsEnableGps { get; set; }

        [DoNotNotify]
        public int ObligeEndPoint { get; set; }
        
        [DoNotNotify]
        public int ObligeFinishBook { get; set; }

        [DoNotNotify]
        public int CustTimerFinishBook { get; set; }
    }
}
