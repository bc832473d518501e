/*
 * Defines the JSON request and response for the second customer news action. The request carries a
 * phone number, a company id and a long LastSyncTime. The response returns its own LastSyncTime
 * and a list of ArticleResV2 items. The V3 action reuses ArticleResV2, so changing its JSON names
 * changes both actions.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class CustomerNewsV2Controller : HttpJsonAction<ArticleRequestV2, ArticleResponseV2>
    {
    }

    public class ArticleRequestV2
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { set; get; }

        [JsonProperty("CompanyId")]
        public int CompanyId { set; get; }

        /// <summary>
        /// Request and response both type LastSyncTime as long, so a value read from one response
        /// fits the next request without conversion.
        /// </summary>
        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { set; get; }
    }

    public class ArticleResponseV2
    {
        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { set; get; }

        /// <summary>
        /// The JSON key is CustomerNews while the C# property is Articles. Renaming the property
        /// leaves the wire format unchanged, but editing the attribute string changes which key is
        /// read and written.
        /// </summary>
        [JsonProperty("CustomerNews")]
        public List<ArticleResV2> Articles { get; set; }
    }

    public class ArticleResV2
    {
        /// <summary>
        /// The key NewsID differs in casing from the property NewsId. The attribute, not the
        /// property name, decides the key.
        /// </summary>
        [JsonProperty("NewsID")]
        public int NewsId { set; get; }

        [JsonProperty("Thumb")]
        public string Thumb { set; get; }

        /// <summary>
        /// The unsuffixed keys Title, Content and ExternalLink map to the Vi properties, and the
        /// _EN keys map to the En ones. Mixing up an attribute would swap the two texts.
        /// </summary>
        [JsonProperty("Title")]
        public string TitleVi { set; get; }

        [JsonProperty("Title_EN")]
        public string TitleEn { set; get; }

        [JsonProperty("Content")]
        public string ContentVi { set; get; }

        [JsonProperty("Content_EN")]
        public string ContentEn { set; get; }

        [JsonProperty("CreatedTime")]
        public long CreatedTime { set; get; }

        [JsonProperty("ExternalLink")]
        public string ExternalLink { set; get; }

        [JsonProperty("ExternalLink_EN")]
        public string ExternalLinkEN { set; get; }
        
        [JsonProperty("IsMessageRead")]
        public bool IsMessageRead { set; get; }
        
        /// <summary>
        /// Unlike the pairs above, these keys carry the same Vi and En suffixes as their property
        /// names.
        /// </summary>
        [JsonProperty("SecondTitleVi")]
        public string SecondTitleVi { set; get; }
        
        [JsonProperty("SecondTitleEn")]
        public string SecondTitleEn { set; get; }
    }
}
