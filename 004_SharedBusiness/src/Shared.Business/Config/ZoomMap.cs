using Newtonsoft.Json;
using Xamarin.Forms;

namespace Shared.Business.Config
{
    public class ZoomMap
    {
        public double Zoom => Device.RuntimePlatform == Device.iOS ? iOS : Android;

        /// <summary>
        /// Vị trí zoom bản đồ chính trên android
        /// </summary>
        [JsonProperty("android")]
        public double Android { get; set; } = 14;

        /// <summary>
        /// Vị trí zoom bản đồ chính trên iOS
        /// </summary>
        [JsonProperty("iOS")]
        public double iOS { get; set; } = 14;

        /// <summary>
        /// Đường kích thước của icon taxi (tài xế) tính theo pixel
        /// </summary>
        [JsonProperty("IconSize")]
        public int IconSize { get; set; } = 32;

        /// <summary>
        /// Khoảng cách nhỏ nhất mới sẽ di chuyển (tính theo mét)
        /// </summary>
        [JsonProperty("minDistanceToMove")]
        public int MinDistanceToMove { get; set; } = 15;
    }
}
