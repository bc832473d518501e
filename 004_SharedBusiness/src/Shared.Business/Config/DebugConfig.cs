using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Core.Utilities;

namespace Shared.Business.Config
{
    public class DebugConfig
    {
        public const string PhoneReview = "0900000001";

        /// <summary>
        /// Cấu hình chế độ review, thể thức review sẽ lấy bằng tài khoản đặc biệt để review
        /// </summary>
        [JsonProperty("enable")]
        public bool Enable { get; set; }

        /// <summary>
        /// Cấu hình số điện thoại được báo cáo debug. Phân tách bằng ',' theo vd sau: 0900000001,0900000002,...
        /// </summary>
        [JsonProperty("sdt")]
        public string Sdt { get; set; }

        /// <summary>
        /// Cấu hình phiên bản mặc định của app (ngoài ra tổng đài còn có version mới nhất có thể cập nhật)
        /// Ví dụ: version 1.7 là 1207
        /// </summary>
        [JsonProperty("versionDemo")]
        public int VersionDemo { get; set; }

        [JsonProperty("password")] public string Password { get; set; } = "<review-password>";

        [JsonProperty("phoneReview")] 
        public string UserReview { get; set; } = PhoneReview;

        /// <summary>
        /// Báo cáo lịch sử ứng dụng
        /// </summary>
        [JsonProperty("isReportLog")]
        public bool IsReportLog { get; set; }

        /// <summary>
        /// Thư mục để log lỗi, cần tự động setup file AndroidManifest.xml và info.plist
        /// </summary>
        [JsonProperty("logFolder")]
        public string LogFolder { get; set; }

        /// <summary>
        /// Xuất xem toàn bộ detail của từng request
        /// </summary>
        [JsonProperty("LogApi")]
        public bool LogApi { get; set; }

        public List<string> GetPhone()
        {
            if (string.IsNullOrWhiteSpace(Sdt))
            {
                return new List<string>(1);
            }

            return Sdt.Split(',')
                .Select(s => s.Trim().ToLower())
                .Where(s => !string.IsNullOrWhiteSpace(s))
                .ToList();
        }

        public bool ContainPhone(string s)
        {
            return GetPhone().Contains(s?.Trim().ToLower());
        }

        public bool IsUserNameReview(string username)
        {
            if (string.IsNullOrWhiteSpace(UserReview))
            {
                return false;
            }
            var str = UserReview.Split(',')
                .FirstOrDefault(s => s.Equals(username, System.StringComparison.InvariantCultureIgnoreCase));
            return !string.IsNullOrWhiteSpace(str);
        }

        public bool IsVersionStage()
        {
            return VersionDemo != 0 && Utils.VersionCode == VersionDemo;
        }
    }
}
