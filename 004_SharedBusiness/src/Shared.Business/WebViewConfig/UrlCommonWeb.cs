/*
 * Defines parameter objects that serialize to short JSON keys for web links. The phone is kept
 * only in encrypted form, with the creation timestamp's text as both the first and third arguments
 * to TripleDesEncryption.Encrypt, and that same timestamp is sent as "k".
 */
using System;
using Newtonsoft.Json;
using Shared.Core.EncryptionUtils;
using Shared.Core.Extender;
using Shared.Core.Utilities;

namespace Shared.Business.WebViewConfig
{
    public class UrlCommonWebParam
    {
        [JsonProperty("p")]
        public string Phone
        {
            get => _phone;
            // The getter returns the encrypted text, never the raw number; Time is set by its
            // initializer before any object initializer runs, so the key text always matches the
            // "k" value.
            set => _phone = TripleDesEncryption.Encrypt(Time.ToString(), value, Time.ToString());
        }

        private string _phone;

        [JsonProperty("type")] public UrlCommonWebType Type { get; set; }

        [JsonProperty("k")] 
        public Int64 Time { get; private set; } = DateTime.Now.CurrentMillis();
    }
    
    public class WalletRechargeLinkParams : UrlCommonWebParam
    {
        [JsonProperty("companyId")] public int? CompanyId { get; set; }
        [JsonProperty("aName")] public string AName { get; set; }
        [JsonProperty("aNumber")] public string ANumber { get; set; }
        [JsonProperty("bank")] public string Bank { get; set; }
    }
}
