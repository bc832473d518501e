using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    public class ArticleRequest
    {
        /// <summary>
        /// Số điện thoại khách hàng
        /// </summary>
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Id hãng taxi
        /// </summary>
        [PropertyIndex(Index = 1)]
        public int CompanyId { get; set; }

        /// <summary>
        /// Lần đồng bộ cuối cùng
        /// </summary>
        [PropertyIndex(Index = 2)]
        public long LastSyncTime { get; set; }
    }

    public class ArticleResponse
    {
        /// <summary>
        /// Lần đồng bộ cuối cùng - Xuống server
        /// </summary>
        [PropertyIndex(Index = 0)]
        public long LastSyncTime { get; set; }

        /// <summary>
        /// Danh sách tin tức
        /// </summary>
        [PropertyIndex(Index = 1)]
        public List<ArticleRes> Articles { get; set; }
    }

    public class ArticleRes
    {
        [PropertyIndex(Index = 0)]
        public int NewsId { get; set; }

        [PropertyIndex(Index = 1)]
        public string Thumb { get; set; }

        [PropertyIndex(Index = 2)]
        public string TitleVi { get; set; }

        [PropertyIndex(Index = 3)]
        public string TitleEn { get; set; }

        [PropertyIndex(Index = 4)]
        public string ContentVi { get; set; }

        [PropertyIndex(Index = 5)]
        public string ContentEn { get; set; }

        [PropertyIndex(Index = 6)]
        public long CreatedTime { get; set; }

        [PropertyIndex(Index = 7)]
        public string ExternalLink { get; set; }
    }
}
