/*
 * Declares the request and response types for loading the company list, two controllers that
 * differ only in their request type, and a text-matching helper for searching.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.ZDeveloper.Domain
{
    public partial class ZDomainConfigPage
    {
        private partial class ItemViewModel
        {
            public Color ActiveBg { get; set; }
        }
    }

    public class GetAllCompController : HttpJsonAction<GetAllCompanyRequest, GetAllCompanyResponse>
    {
    }

    public class GetAllCompTestController : HttpJsonAction<GetAllCompTestRequest, GetAllCompanyResponse>
    {
    }

    public class GetAllCompanyRequest
    {
    }

    public class GetAllCompTestRequest
    {
    }

    public class GetAllCompanyResponse
    {
        [JsonProperty("Companies")]
        public List<GateWayPartnerCompany> Companies { get; set; }
    }

    public static class DomainSearchExtender
    {
        /// <summary>
        /// Both sides go through Utils.Unsign and invariant lower-casing before comparing; null
        /// counts as empty, so a null or empty value matches any text.
        /// </summary>
        public static bool ContainsUnsign(this string text, string value)
        {
            return Utils.Unsign(text ?? string.Empty).ToLowerInvariant().Contains(Utils.Unsign(value ?? string.Empty).ToLowerInvariant());
        }
    }
}
