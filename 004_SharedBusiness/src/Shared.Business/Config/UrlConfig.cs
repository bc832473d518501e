using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class UrlConfig
    {
        /// <summary>
        /// Điều khoản và quy định
        /// </summary>
        [JsonProperty("TermAndPolicyUrl")]
        public string TermAndPolicyUrl { get; set; }

        /// <summary>
        /// Chính sách bảo mật 
        /// </summary>
        [JsonProperty("PrivacyUrl")]
        public string PrivacyUrl { get; set; }
    }
}
