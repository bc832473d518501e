/*
 * Describes the paged wallet history call. The request adds Mobile to the PagingRequest fields,
 * and the response lists HistoryPayment entries.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Http;
using System.Collections.Generic;

namespace Shared.Connect.Controller.Wallet
{
    public class GetHistoryPaymentV2Controller : HttpJsonAction<GetHistoryPaymentV2Request, GetHistoryPaymentV2Response>
    {

    }

    #region Request
    public class GetHistoryPaymentV2Request : PagingRequest
    {
        /// <summary>
        /// There is no JsonProperty here, so Newtonsoft uses the property name, Mobile, as the key.
        /// Renaming the property changes the wire name.
        /// </summary>
        public string Mobile { get; set; }
    }
    #endregion

    #region Response
    public class GetHistoryPaymentV2Response
    {
        /// <summary>
        /// Reads the key Histories into Models.
        /// </summary>
        [JsonProperty("Histories")]
        public List<HistoryPayment> Models { get; set; }
    }

    public class HistoryPayment
    {
        [JsonProperty("Money")]
        public int Money { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("Time")]
        public long Time { get; set; }

        [JsonProperty("TransactionType")]
        public TransactionType TransactionType { get; set; }

        [JsonProperty("TotalMoney")]
        public int TotalMoney { get; set; }

        /// <summary>
        /// MoneyDiscount is a double, while Money and TotalMoney are int.
        /// </summary>
        [JsonProperty("MoneyDiscount")]
        public double MoneyDiscount { get; set; }

        [JsonProperty("CurrencyCode")]
        public string CurrencyCode { get; set; }
    }
    #endregion  
}
