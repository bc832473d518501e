/*
 * Declares the JSON contract for a customer sign-on call. CustLoginOnSignController passes
 * CustLoginOnSignRequest and CustLoginOnSignResponse to HttpJsonAction as its generic arguments
 * and adds no members, so all of its behaviour comes from that base. Newtonsoft's JsonProperty
 * maps each property to a JSON key, so renaming a C# property is harmless, but editing a key
 * string changes the wire format.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account.Model;

namespace Shared.Connect.Controller.Account
{
    public class CustLoginOnSignController : HttpJsonAction<CustLoginOnSignRequest, CustLoginOnSignResponse>
    {
    }

    /// <summary>
    /// The request has all of RegisterV3Request's own fields plus Mrs and Password. It does not
    /// derive from CrudRequest, so it carries none of that base's members.
    /// </summary>
    public class CustLoginOnSignRequest
    {
        [JsonProperty("Language")]
        public short Language { get; set; }

        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Reference")]
        public string Reference { get; set; }

        [JsonProperty("Uuid")]
        public string Uuid { get; set; }

        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }

        /// <summary>
        /// The C# name Imei is serialized under the upper-case key IMEI.
        /// </summary>
        [JsonProperty("IMEI")]
        public string Imei { get; set; }

        [JsonProperty("Model")]
        public string Model { get; set; }

        [JsonProperty("Manufacture")]
        public string Manufacture { get; set; }

        [JsonProperty("VersionRelease")]
        public string VersionRelease { get; set; }

        [JsonProperty("NetworkOperatorName")]
        public string NetworkOperatorName { get; set; }

        [JsonProperty("Device")]
        public string Device { get; set; }

        [JsonProperty("Gender")]
        public GenderType Gender { get; set; }

        /// <summary>
        /// Kept as a plain double with no date conversion in this class, so callers must supply the
        /// number the server expects.
        /// </summary>
        [JsonProperty("DateOfBirth")]
        public double DateOfBirth { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("Mrs")]
        public string Mrs { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }
    }

    public class CustLoginOnSignResponse
    {
        /// <summary>
        /// Code is the RegisterCode enum. Json.NET fills it from the Code key and accepts either
        /// the numeric value or the member name.
        /// </summary>
        [JsonProperty("Code")]
        public RegisterCode Code { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("Time")]
        public long Time { get; set; }

        [JsonProperty("RefId")]
        public string RefId { get; set; }

        [JsonProperty("ReferCode")]
        public string ReferCode { get; set; }

        [JsonProperty("ReferCodeStatus")]
        public ReferCodeStatus ReferCodeStatus { get; set; }

        [JsonProperty("ReferUser")]
        public string ReferUser { get; set; }

        [JsonProperty("Email")]
        public string Email { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Address")]
        public string Address { get; set; }

        [JsonProperty("RandomKey")]
        public string RandomKey { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }
    }
}
