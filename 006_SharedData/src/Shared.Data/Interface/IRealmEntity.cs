/*
 * Extends IEntity with an int Id and optional create and update timestamps.
 */
using System;

namespace Shared.Data.Interface
{
    public interface IRealmEntity : IEntity
    {
        int Id { get; set; }
        DateTimeOffset? CreateDate { get; set; }
        DateTimeOffset? UpdateDate { get; set; }
    }
}
