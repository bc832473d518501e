/*
 * Defines paged card payment history. The request adds a mobile number and a serial to the
 * inherited paging and credential fields. The response combines a Models list of
 * HistoryPaymentCardV4 entries with a card payment status and a message, and implements
 * ICardResponse. Each entry carries amounts, driver and vehicle details, a transaction type and a
 * nested StatusDisplay that holds text, a background colour and an icon. This controller derives
 * from HttpJsonAction, while its V2 counterpart uses BaseController with the same entry type.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.BaseRequest;
using Shared.Connect.Http;

namespace Shared.Connect.Controller.Card
{
    public class GetCardHistoryController : HttpJsonAction<GetCardHistoryRequest, GetCardHistoryResponse>
    {
    }

    public class GetCardHistoryRequest : PagingRequest
    {
        [JsonProperty("Mobile")]
        public string Mobile { get; set; }

        [JsonProperty("Serial")]
        public string Serial { get; set; }
    }

    public class GetCardHistoryResponse : ListResponse<HistoryPaymentCardV4>, ICardResponse
    {
        [JsonProperty("Status")]
        public CardPaymentStatus Status { get; set; }

        [JsonProperty("Message")]
        public string Message { get; set; }
    }

    public class HistoryPaymentCardV4
    {
        [JsonProperty("Money")]
        public int Money { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("CreatedDate")]
        public long CreatedDate { get; set; }

        /// <summary>
        /// Marked obsolete, so any code that reads or writes it triggers a compiler warning. The
        /// message points readers to the creation-date field, and the property still serializes
        /// under Time.
        /// </summary>
        [System.Obsolete("dùng trường CreateDate")]
        [JsonProperty("Time")]
        public long Time { get; set; }

        [JsonProperty("DriverName")]
        public string DriverName { get; set; }

        [JsonProperty("VehiclePlate")]
        public string VehiclePlate { get; set; }

        [JsonProperty("PrivateCode")]
        public string PrivateCode { get; set; }

        /// <summary>
        /// This Status is a TransactionTypeApp per entry, which is separate from the
        /// CardPaymentStatus on the response itself.
        /// </summary>
        [JsonProperty("Status")]
        public TransactionTypeApp Status { get; set; }

        [JsonProperty("NewMoney")]
        public int NewMoney { get; set; }

        [JsonProperty("Paid")]
        public bool Paid { get; set; }

        [JsonProperty("Discount")]
        public int Discount { get; set; }

        [JsonProperty("PromotionAccount")]
        public int PromotionAccount { get; set; }

        [JsonProperty("CurrencyCode")]
        public string CurrencyCode { get; set; }

        [JsonProperty("HistoryId")]
        public int HistoryId { get; set; }

        [JsonProperty("Point")]
        public int Point { get; set; }

        /// <summary>
        /// A nested object. When the key is missing from the JSON, the property stays null, so
        /// readers must check it before using its Text, BackgroundColor or Icon.
        /// </summary>
        [JsonProperty("StatusDisplay")]
        public StatusDisplay StatusDisplay { get; set; }
    }

    public class StatusDisplay
    {
        [JsonProperty("Text")]
        public string Text { get; set; }

        [JsonProperty("BackgroundColor")]
        public string BackgroundColor { get; set; }

        [JsonProperty("Icon")]
        public string Icon { get; set; }
    }
}
