/*
 * Holds account settings read from JSON by Newtonsoft.Json, with each property bound to the key in
 * its JsonProperty attribute. A property whose key is absent keeps its initializer, so booleans
 * without one stay false and the initialized ones stay true.
 */
using Newtonsoft.Json;

namespace Shared.Business.Config
{
    public class AccountConfig
    {
        [JsonProperty("isRequiredName")]
        public bool IsRequiredName { get; set; }

        [JsonProperty("isEmail")]
        public bool IsEmail { get; set; }

        [JsonProperty("isRequiredEmail")]
        public bool IsRequiredEmail { get; set; }

        [JsonProperty("isAddress")]
        public bool IsAddress { get; set; }

        [JsonProperty("isRequiredAddress")]
        public bool IsRequiredAddress { get; set; }

        [JsonProperty("isGender")]
        public bool IsGender { get; set; }

        [JsonProperty("isDob")]
        public bool IsDob { get; set; }

        [JsonProperty("isRequiredDob")]
        public bool IsRequiredDob { get; set; }

        [JsonProperty("isOverView")]
        public bool IsOverView { get; set; }

        [JsonProperty("isSignup")]
        public bool IsSignup { get; set; }

        /// <summary>
        /// Defaults to true, so a payload that omits this key leaves it on; isReference, isMrs and
        /// IsRefEnable behave the same way.
        /// </summary>
        [JsonProperty("isName")]
        public bool IsName { get; set; } = true;

        [JsonProperty("isReference")]
        public bool IsReference { get; set; } = true;

        [JsonProperty("isMrs")]
        public bool IsMrs { get; set; } = true;

        [JsonProperty("waitSmsTime")]
        public int WaitSmsTime { get; set; } = 300;

        [JsonProperty("temp")]
        public AccountConfigTemp Temp { get; set; }

        /// <summary>
        /// Unlike its neighbours, this key starts with a capital letter, and serialization writes
        /// it exactly as spelled here.
        /// </summary>
        [JsonProperty("IsRefEnable")]
        public bool IsRefEnable { get; set; } = true;
    }
}
