using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.PriceTable;
using Shared.Core.Model;
using Shared.Connect.Model;

namespace Shared.Connect.Controller.OrderTrip
{
    public class CheckPriceAndSaleOffCodeV5Controller : HttpJsonAction<CheckPriceAndSaleOffCodeRequestV5, CheckPriceAndSaleOffCodeResponseV5>
    {
    }
    public class CheckPriceAndSaleOffCodeRequestV5: CheckPriceAndSaleOffCodeRequestV4
    {
        [JsonProperty("IsChangeAddress")]
        public bool IsChangeAddress { get; set; }
        
        /// <summary>
        /// Danh sách tiện ích
        /// </summary>
        [JsonProperty("Utilities")]
        public List<UtilityRequestItem> Utilities { get; set; }
        
        /// <summary>
        /// Loại thanh toán
        /// </summary>
        /// <value></value>
        [JsonProperty("PaymentMethod")]
        public PaymentAppId PaymentMethod { get; set; }
        
        /// <summary>
        /// Thanh toán bằng thẻ
        /// True - được thanh toán bằng thẻ, false - phải trả tiền mặt
        /// </summary>
        /// <value></value>
        [JsonProperty("IsWallet")]
        public bool IsWallet { get; set; }
        
        /// <summary>
        /// Loại chuyến xe trực tiếp hay chuyến xe lập lịch hay chuyến xe hẹn giờ
        /// </summary>
        /// <value></value>
        [JsonProperty("BookTripType")]
        public BookTripType BookTripType { get; set; }
    }

    public class CheckPriceAndSaleOffCodeResponseV5 : CheckPriceAndSaleOffCodeResponse<VehicleWithPriceV3>
    {
        /// <summary>
        /// Nếu danh sách này có - hiển thị checkbox
        /// Nếu không có - không hiển thị
        /// </summary>
        [JsonProperty("Utilities")]
        public List<UtilityItem> Utilities { get; set; }   
        
        [JsonProperty("CarTypeIncreasePrices")]
        public List<PriceCarTypeItem> CarTypeIncreasePrices { get; set; }      
    }

    public class VehicleWithPriceV3
    {
        [JsonProperty("CarType")]
        public int CarType { get; set; }
        [JsonProperty("Price")]
        public int Price { get; set; }
        
        [JsonProperty("MaxPrice")]
        public int MaxPrice { get; set; }
        
        [JsonProperty("DriverPrice")]
        public int DriverPrice { get; set; }
        
        [JsonProperty("DriverMaxPrice")]
        public int DriverMaxPrice { get; set; }
        [JsonProperty("MoneySale")]
        public int MoneySale { get; set; }
        [JsonProperty("PercentSale")]
        public int PercentSale { get; set; }
        [JsonProperty("ValueSale")]
        public int ValueSale { get; set; }
        
        [JsonProperty("SuggestSaleCode")]
        public string SuggestSaleCode { get; set; }
        [JsonProperty("PercentAddition")]
        public int PercentAddition { get; set; }
        [JsonProperty("ValueAddition")]
        public int ValueAddition { get; set; }
        /// <summary>
        /// 0: DEFAULT(không áp dụng),   - LAYOUT HIỆN TẠI
        /// 1: FOR_DRIVER (tiền tài xế theo %tỉ lệ)  - layout mới ma cu
        /// 2: ONLY CUSTOMER (Không cho phép sính trợ) - LAYOUT HIỆN TẠI
        /// 3: WITH_FEE_ADMIN (phí điều hành) - QC
        ///4: SHARE_PRICE (chuyến xe ghép)
        ///
        /// </summary>
        [JsonProperty("PromoteFormat")]
        public PromoteType PromoteFormat { get; set; }

        //Loại giảm đối với CRD| PriceType = 0: KMCB; PriceType = 1: KMSG; PriceType = 2: KMCH
        [JsonProperty("PriceType")] public byte PriceType { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        
        [JsonProperty("DebtFee")]
        public int DebtFee { get; set; }
        
        /// <summary>
        /// Trạng thái cho phép tăng giá khi đặt với loại xe này
        /// 0: Không có tăng giá
        /// 1: Không cho phép tăng giá
        /// 2: Cho phép tăng giá
        /// </summary>
        [JsonProperty("IncreaseStatus")]
        public int IncreaseStatus { get; set; }

        /// <summary>
        /// Cho phép với loại xe này
        /// </summary>
        [JsonProperty("SubCarTypeIds")]
        public List<int> SubCarTypeIds { get; set; }
    }

    public class UtilityRequestItem
    {
        [JsonProperty("UtilityId")]
        public int UtilityId { get; set; }

        [JsonProperty("Amount")]
        public double Amount { get; set; }
    }
    
    public class PriceCarTypeItem
    {
        /// <summary>
        /// Loại xe
        /// </summary>
        [JsonProperty("CarType")] public int CarType { get; set; }
        
        /// <summary>
        /// Giá hiện tại
        /// </summary>
        [JsonProperty("Price")] public int Price { get; set; }
        
        /// <summary>
        /// Giá tối đa
        /// </summary>
        [JsonProperty("MaxPrice")] public int MaxPrice { get; set; }
        
        /// <summary>
        /// Danh sách tăng giá từng thứ tự tăng giá
        /// </summary>
        [JsonProperty("PriceIncreases")]
        public List<PriceIncreaseItem> PriceIncreases { get; set; }
    }

    public class PriceIncreaseItem
    {
        /// <summary>
        /// Loại ưu tiên áp dụng
        /// </summary>
        [JsonProperty("IncreaseGroup")]
        public IncreaseGroupEnum IncreaseGroup { get; set; }
        
        /// <summary>
        /// Loại phần trăm
        /// Tăng/giảm phần trăm
        /// Tăng/giảm số tiền trực tiếp
        /// </summary>
        [JsonProperty("IncreaseType")]
        public IncreaseTypeEnum IncreaseType { get; set; }

        /// <summary>
        /// Phần trăm giá trị
        /// </summary>
        [JsonProperty("IncreasePercent")]
        public double IncreasePercent { get; set; }
        
        /// <summary>
        /// Số tiền
        /// </summary>
        [JsonProperty("IncreaseMoney")]
        public int IncreaseMoney { get; set; }
        
        /// <summary>
        /// Số tiền tối đa cho phép giảm hoặc tăng
        /// Áp dụng cho true : Tăng phần trăm và false: Giảm phần trăm
        /// </summary>
        [JsonProperty("IncreaseMaxMoney")]
        public int IncreaseMaxMoney { get; set; }
    }
}
