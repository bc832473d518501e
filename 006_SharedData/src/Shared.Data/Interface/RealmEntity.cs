/*
 * Plain auto-property IRealmEntity; it is not a RealmObject, so repository and service generics
 * reject it.
 */
using System;

namespace Shared.Data.Interface
{
    public class RealmEntity : IRealmEntity
    {
        #region IRealmEntity implementation
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        #endregion
    }
}
