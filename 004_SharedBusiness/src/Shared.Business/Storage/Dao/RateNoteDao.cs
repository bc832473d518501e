/*
 * Replaces the stored feedback options with a new list and reads them back as RateNote objects,
 * storing LikeDislike and Rating as ints.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public static class RateNoteDao
    {
        public static void Inserts(List<FeedbackMenuItem> feedbacks)
        {
            // Xóa dữ liệu cũ để cập vào mới.
            BaseRepository.Instance.DeleteAll<RateNoteRealm>();
            // Runs after the clear, so the store ends up holding exactly the given feedbacks, one
            // record for each.
            BaseRepository.Instance.AddRange(feedbacks.Select(ModelToData));
        }

        public static List<RateNote> GetAll()
        {
            var realms = BaseRepository.Instance.All<RateNoteRealm>();
            // Returns null rather than an empty list when All yields null.
            return realms?.Select(DataToModel).ToList();
        }

        private static RateNoteRealm ModelToData(FeedbackMenuItem model)
        {
            // LikeDislike and Rating are cast to int for storage, and DataToModel copies those
            // ints back unchanged.
            return new RateNoteRealm
            {
                FeedbackTypeId = model.FeedbackTypeId,
                NameVi = model.NameVi,
                ImageLink = model.ImageLink,
                LikeDislike = (int) model.LikeDislike,
                Rating = (int) model.Rating,
                ExtendJson = model.ExtendJson
            };
        }

        private static RateNote DataToModel(RateNoteRealm data)
        {
            return new RateNote
            {
                FeedbackTypeId = data.FeedbackTypeId,
                NameVi = data.NameVi,
                ImageLink = data.ImageLink,
                LikeDislike = data.LikeDislike,
                Rating = data.Rating,
                ExtendJson = data.ExtendJson
            };
        }
    }
}
