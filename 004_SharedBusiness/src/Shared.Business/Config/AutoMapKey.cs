/*
 * Holds one key for each platform from JSON and picks the one to use.
 */
using Newtonsoft.Json;
using Shared.Core.Utilities;

namespace Shared.Business.Config
{
    public class AutoMapKey
    {
        [JsonProperty("iOS")]
        public string iOS { get; set; }

        [JsonProperty("Adr")]
        public string Adr { get; set; }

        /// <summary>
        /// Lấy ra key phù hợp cho từng hệ điều hành
        /// </summary>
        public string Key
        {
            get
            {
                // Blank or whitespace keys count as missing, and a single filled key then serves
                // both platforms; e.g. iOS " " with Adr "x" gives "x" on any device.
                if (string.IsNullOrWhiteSpace(iOS) && string.IsNullOrWhiteSpace(Adr))
                {
                    return string.Empty;
                }

                if (string.IsNullOrWhiteSpace(iOS))
                {
                    return Adr;
                }

                if (string.IsNullOrWhiteSpace(Adr))
                {
                    return iOS;
                }

                // The running platform decides, via Utils.iOS, only when both keys are filled.
                return Utils.iOS ? iOS : Adr;
            }
        }
    }
}
