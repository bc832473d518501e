/*
 * Stores notification articles locally and converts them between ArticleResV2 and NotifyRealm.
 * Writes use NewsId as the stored Id, and Find and Contains match on NewsId, so each article maps
 * to one record id.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Connect.Controller;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class NotifyDao
    {
        public double LastSyncTime { get; set; }

        public static List<ArticleResV2> Get()
        {
            var realms = BaseRepository.Instance.All<NotifyRealm>();
            // Returns null rather than an empty list when All yields null.
            return realms?.Select(DataToModel).ToList();
        }

        public static void Add(ArticleResV2 article)
        {
            BaseRepository.Instance.Add(ModelToData(article));
        }
        
        public static void UpdateOrInsert(ArticleResV2 article)
        {
            // Because ModelToData sets Id to NewsId, the same article always produces the same id
            // for UpdateOrInsert to match on.
            BaseRepository.Instance.UpdateOrInsert(ModelToData(article));
        }
        
        public static ArticleResV2 Find(ArticleResV2 article)
        {
            // Scans all records and converts the first one whose NewsId equals the argument's, or
            // returns null when none matches.
            var entity = BaseRepository.Instance.All<NotifyRealm>().FirstOrDefault(realm => realm.NewsId == article.NewsId);
            if (entity == null)
                return null;
            return DataToModel(entity);
        }

        public static bool Contains(ArticleResV2 article)
        {
            // Queries the repository directly with a predicate instead of converting records, and
            // returns only a yes or no.
            return BaseRepository.Instance.Any<NotifyRealm>(realm => realm.NewsId == article.NewsId);
        }

        private static NotifyRealm ModelToData(ArticleResV2 model)
        {
            // Id and NewsId get the same value, so news 42 is stored with Id 42.
            return new NotifyRealm
            {
                Id = model.NewsId,
                NewsId = model.NewsId,
                Thumb = model.Thumb,
                TitleVi = model.TitleVi,
                TitleEn = model.TitleEn,
                ContentVi = model.ContentVi,
                ContentEn = model.ContentEn,
                CreatedTime = model.CreatedTime,
                ExternalLink = model.ExternalLink,
                IsMessageRead = model.IsMessageRead
            };
        }

        private static ArticleResV2 DataToModel(NotifyRealm data)
        {
            // The stored Id is not copied back, since it only repeats NewsId.
            return new ArticleResV2
            {
                NewsId = data.NewsId,
                Thumb = data.Thumb,
                TitleVi = data.TitleVi,
                TitleEn = data.TitleEn,
                ContentVi = data.ContentVi,
                ContentEn = data.ContentEn,
                CreatedTime = data.CreatedTime,
                ExternalLink = data.ExternalLink,
                IsMessageRead = data.IsMessageRead
            };
        }
    }
}
