/*
 * Describes the wallet call that returns a user's balances and saved payment cards for a mobile
 * number and password. The response carries the main and promotion balances, a promotion expiry
 * and the card list, and two of its properties are renamed from their JSON keys. The controller is
 * an empty subclass that takes all behavior from HttpJsonAction.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using System.Collections.Generic;

namespace Shared.Connect.Controller.Wallet
{
    public class CardBalanceAndListController : HttpJsonAction<CardBalanceAndListRequest, CardBalanceAndListResponse>
    {

    }

    #region Request
    public class CardBalanceAndListRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }
    }   
    #endregion

    #region Response
    public class CardBalanceAndListResponse
    {
        /// <summary>
        /// The JSON key CardBalance fills MainAccountBalance. Balances are double, so an amount
        /// like 0.1 is stored in binary floating point and sums may not come out exactly.
        /// </summary>
        [JsonProperty("CardBalance")]
        public double MainAccountBalance { get; set; }

        [JsonProperty("PromotionAccountBalance")]
        public double PromotionAccountBalance { get; set; }

        /// <summary>
        /// PromotionExpireTime is an int, unlike the double dates in PaymentCardModel.
        /// </summary>
        [JsonProperty("PromotionExpireTime")]
        public int PromotionExpireTime { get; set; }

        /// <summary>
        /// The wire key is CardBankings, and the C# property is Models.
        /// </summary>
        [JsonProperty("CardBankings")]
        public List<PaymentCardModel> Models { get; set; }
    }

    public class PaymentCardModel
    {
        [JsonProperty("BankImageUrl")]
        public string BankImageUrl { get; set; }

        [JsonProperty("CardId")]
        public int CardId { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("CardType")]
        public int CardType { get; set; }

        [JsonProperty("CreatedByUser")]
        public int CreatedByUser { get; set; }

        [JsonProperty("UpdatedByUser")]
        public int UpdatedByUser { get; set; }

        [JsonProperty("CreatedDate")]
        public double CreatedDate { get; set; }

        [JsonProperty("ExpireDate")]
        public double ExpireDate { get; set; }

        [JsonProperty("UpdateDate")]
        public double UpdateDate { get; set; }

        [JsonProperty("CardCode")]
        public string CardCode { get; set; }

        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }

        [JsonProperty("IsDeleted")]
        public bool IsDeleted { get; set; }
    }
    #endregion
}
