/*
 * Describes the sync call that returns popup news, a scheduled booking and a work-time window for
 * a phone and password. The request sends Phone, Password and LastSyncTime. The response groups a
 * list of NewsV3, one BookScheduleSync and one WorkTimeData. The controller class is empty and
 * takes all behavior from HttpJsonAction, closed over these types.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Model;
using System.Collections.Generic;

namespace Shared.Connect.Controller
{
    public class PopupNewsV3Controller : HttpJsonAction<PopupNewsV3Request, PopupNewsV3Response>
    {
    }

    public class PopupNewsV3Request
    {
        [JsonProperty("Phone")]
        public string Phone { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        /// <summary>
        /// LastSyncTime is a long. A value of 0 is still written, because Newtonsoft includes
        /// value-type defaults unless it is configured otherwise.
        /// </summary>
        [JsonProperty("LastSyncTime")]
        public long LastSyncTime { get; set; }
    }

    public class PopupNewsV3Response
    {
        [JsonProperty("NewsV3s")]
        public List<NewsV3> NewsV3s { get; set; }

        [JsonProperty("BookSchedule")]
        public BookScheduleSync BookSchedule { get; set; }

        [JsonProperty("WorkTimeData")]
        public WorkTimeData WorkTimeData { get; set; }
    }

    public class WorkTimeData
    {
        [JsonProperty("IsOffTime")]
        public bool IsOffTime { get; set; }

        /// <summary>
        /// FromTime and ToTime are kept as unparsed strings, so no time format is checked when they
        /// are read.
        /// </summary>
        [JsonProperty("FromTime")]
        public string FromTime { get; set; }

        [JsonProperty("ToTime")]
        public string ToTime { get; set; }
    }

    public class NewsV3
    {
        [JsonProperty("Password")]
        public string Id { get; set; }

        [JsonProperty("Type")]
        public NewsType Type { get; set; }

        [JsonProperty("Title")]
        public string Title { get; set; }

        [JsonProperty("Content")]
        public string Content { get; set; }

        [JsonProperty("ExternalLink")]
        public string ExternalLink { get; set; }

        [JsonProperty("LinkWeb")]
        public string LinkWeb { get; set; }

        [JsonProperty("AllowedDisplayCount")]
        public int AllowedDisplayCount { get; set; }

        [JsonProperty("BeginTime")]
        public long BeginTime { get; set; }

        [JsonProperty("EndTime")]
        public long EndTime { get; set; }

        [JsonProperty("CreatedTime")]
        public long CreatedTime { get; set; }

        [JsonProperty("ImageData")]
        public int ImageData { get; set; }
    }

    public class BookScheduleSync
    {
        [JsonProperty("BookId")]
        public string BookId { get; set; }

        [JsonProperty("VehiclePlate")]
        public string VehiclePlate { get; set; }

        [JsonProperty("PrivateCode")]
        public string PrivateCode { get; set; }

        [JsonProperty("DriverName")]
        public string DriverName { get; set; }

        [JsonProperty("DriverMobile")]
        public string DriverMobile { get; set; }

        /// <summary>
        /// FromAddress, ToAddress and ToAddress2 all use AddressInfo. Each one is null when its key
        /// is missing from the JSON.
        /// </summary>
        [JsonProperty("FromAddress")]
        public AddressInfo FromAddress { get; set; }

        [JsonProperty("ToAddress")]
        public AddressInfo ToAddress { get; set; }

        [JsonProperty("GetScheduleStatus")]
        public GetScheduleStatus GetScheduleStatus { get; set; }

        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("SaleCode")]
        public string SaleCode { get; set; }

        /// <summary>
        /// The sale code amounts are plain ints with no link between them in this class. An absent
        /// key reads as 0, which cannot be told apart from a 0 the server actually sent.
        /// </summary>
        [JsonProperty("ValueSaleCode")]
        public int ValueSaleCode { get; set; }

        [JsonProperty("PercentSaleCode")]
        public int PercentSaleCode { get; set; }

        [JsonProperty("TypeSaleCode")]
        public int TypeSaleCode { get; set; }
        
        /// <summary>
        /// ScheduleStartTime is a long, and this class does not set its unit.
        /// </summary>
        [JsonProperty("ScheduleStartTime")]
        public long ScheduleStartTime { get; set; }

        [JsonProperty("VehicleTypeId")]
        public int VehicleTypeId { get; set; }

        /// <summary>
        /// MinPrice, MaxPrice, MinPriceInit and MaxPriceInit are all int and default to 0 when
        /// missing. So a range of 0 to 0 can also mean that no price was sent.
        /// </summary>
        [JsonProperty("MinPrice")]
        public int MinPrice { get; set; }

        [JsonProperty("MaxPrice")]
        public int MaxPrice { get; set; }

        [JsonProperty("MinPriceInit")]
        public int MinPriceInit { get; set; }

        [JsonProperty("MaxPriceInit")]
        public int MaxPriceInit { get; set; }

        [JsonProperty("Note")]
        public string Note { get; set; }

        [JsonProperty("ToAddress2")]
        public AddressInfo ToAddress2 { get; set; }
    }
}
