/*
 * Carries a payment type code and name, read from JSON under those exact keys.
 */
using Newtonsoft.Json;

namespace Shared.Business.Storage.Bo
{
    public class UserOption
    {
        [JsonProperty("PaymentType")]
        public int PaymentType { get; set; }
        
        [JsonProperty("PaymentName")]
        public string PaymentName { get; set; }
    }
}
