/*
 * Describes the call that returns sale-off codes and advertisements for a trip being set up. The
 * request carries the phone and password, a start point, two target points, distance, company, car
 * type, route and payment method. The response fills PromotionList and Advertises. Several C#
 * property names differ from their JSON keys, so the JsonProperty value, not the property name,
 * fixes the wire format. The controller body is empty and inherits all behavior from
 * HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Model;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class GetSaleOffCodeV5Controller : HttpJsonAction<GetSaleOffCodeV5Request, GetSaleOffCodeV5Response>
    {

    }

    #region Request
    public class GetSaleOffCodeV5Request
    {
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("CoordinateLat")]
        public float CoordinateLat { get; set; }

        [JsonProperty("CoordinateLong")]
        public float CoordinateLong { get; set; }

        [JsonProperty("ToCoordinateLat")]
        public float ToCoordinateLat { get; set; }
    
        [JsonProperty("ToCoordinateLong")]
        public float ToCoordinateLong { get; set; }
    
        [JsonProperty("ToLat2")]
        public float ToLat2 { get; set; }

        [JsonProperty("ToLng2")]
        public float ToLng2 { get; set; }

        /// <summary>
        /// Distance is an int, so any fractional distance has to be rounded before it is sent.
        /// </summary>
        [JsonProperty("Distance")]
        public int Distance { get; set; }
    
        [JsonProperty("SaleOffCodeRequest")]
        public SaleOffCodeRequestEnum SaleOffCodeRequest { get; set; }

        [JsonProperty("AppStep")]
        public PromoteSortType AppStep { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("CarTypeId")]
        public int CarTypeId { get; set; }

        [JsonProperty("RouterId")]
        public int RouterId { get; set; }

        [JsonProperty("PaymentMethod")]
        public PaymentAppId PaymentMethod { get; set; }
    }
    #endregion

    #region Response
    public class GetSaleOffCodeV5Response
    {
        /// <summary>
        /// The JSON key is SaleOffCodes while the property is PromotionList. Renaming the property
        /// leaves the wire name unchanged.
        /// </summary>
        [JsonProperty("SaleOffCodes")]
        public List<PromotionCodeV5> PromotionList { get; set; }

        [JsonProperty("Advertises")]
        public List<AdvertiseModelV2> Advertises { get; set; }
    }

    public class PromotionCodeV5
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Maps the key PromoteModel onto PromotionModel.
        /// </summary>
        [JsonProperty("PromoteModel")]
        public PromotionCodeModel PromotionModel { get; set; }

        /// <summary>
        /// Money and MaxMoney are int, so amounts above 2,147,483,647 cannot be represented.
        /// </summary>
        [JsonProperty("Money")]
        public int Money { get; set; }

        [JsonProperty("TimeEnd")]
        public long TimeEnd { get; set; }

        [JsonProperty("IsUsed")]
        public bool IsUsed { get; set; }

        [JsonProperty("LinmitTimeUse")]
        public int LinmitTimeUse { get; set; }

        /// <summary>
        /// Company ids arrive as one string, not a list. This model does not fix the string's
        /// format, so callers have to split it themselves.
        /// </summary>
        [JsonProperty("PromoteForCompanyIds")]
        public string PromoteForCompanyIds { get; set; }

        [JsonProperty("TimeUsed")]
        public int TimeUsed { get; set; }

        [JsonProperty("Image")]
        public string Image { get; set; }

        [JsonProperty("Highlight")]
        public bool Highlight { get; set; }

        [JsonProperty("LinkWebView")]
        public string LinkWebView { get; set; }

        [JsonProperty("IsDisplay")]
        public bool IsDisplay { get; set; }

        [JsonProperty("MaxMoney")]
        public int MaxMoney { get; set; }

        [JsonProperty("BrandList")]
        public List<string> BrandList { get; set; }

        [JsonProperty("IsGratitudePromotion")]
        public bool IsGratitudePromotion { get; set; }

        /// <summary>
        /// Reads FK_RouteId. If that key is missing, RouteId stays 0.
        /// </summary>
        [JsonProperty("FK_RouteId")]
        public int RouteId { get; set; }
    }

    public class AdvertiseModelV2
    {
        [JsonProperty("PK_AdvertiseId")]
        public int PK_AdvertiseId { get; set; }

        [JsonProperty("FK_CompanyId")]
        public int FK_CompanyId { get; set; }

        [JsonProperty("Title")]
        public string Title { get; set; }

        [JsonProperty("LinkWeb")]
        public string LinkWeb { get; set; }

        [JsonProperty("Image")]
        public string Image { get; set; }

        [JsonProperty("Type")]
        public AdvertiseEnum Type { get; set; }
    }
    #endregion
}
