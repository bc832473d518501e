/*
 * Holds a feedback type as a local IRealmEntity record with its server type id, Vietnamese name,
 * order value and raw JSON text.
 */
using System;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    public class FeedbackType : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int FeedbackTypeId { get; set; }
        public string NameVi { get; set; }
        public int Orders { get; set; }
        public string FeesbackJson { get; set; }
    }
}
