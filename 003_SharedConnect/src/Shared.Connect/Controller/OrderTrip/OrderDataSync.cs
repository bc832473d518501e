/*
 * Models fetching shipping configuration for a company. The request sends a CompanyId, and the
 * reply lists weight tiers, payment types and goods types along with a MoneyTempFee amount.
 * OrderDataSyncV2Controller is the only controller in these files that overrides GetMethodName; it
 * returns the fixed name OrderDataSyncV2 to its HttpJsonAction base.
 */
using Newtonsoft.Json;
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using System.Collections.Generic;

namespace Shared.Connect.Controller.OrderTrip {
    public class OrderDataSyncV2Controller : HttpJsonAction<OrderDataSyncRequestV2, OrderDataSyncResponseV2> {
        /// <summary>
        /// A compile-time constant. Changing it changes the method name this controller hands to
        /// the base class.
        /// </summary>
        private const string Method = "OrderDataSyncV2";
        protected override string GetMethodName() {
            return Method;
        }
    }
    public class OrderDataSyncRequestV2 {
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }
    }
    public class OrderDataSyncResponseV2 {
        [JsonProperty("WeightTypes")]
        public List<ShipWeightConfigItemV2> WeightTypes { get; set; }
        [JsonProperty("PaymentTypes")]
        public List<ShipPaymentTypeItemV2> PaymentTypes { get; set; }
        [JsonProperty("GoodsTypes")]
        public List<ShipGoodsTypeItemV2> GoodsTypes { get; set; }
        [JsonProperty("MoneyTempFee")]
        public int MoneyTempFee { get; set; }
    }
    public class ShipWeightConfigItemV2 {
        [JsonProperty("Id")]
        public int Id { get; set; }
        /// <summary>
        /// MinWeight and MaxWeight bound a tier as floats, with Weight as its text and Surcharge
        /// its extra charge. The model doesn't say whether the bounds are inclusive.
        /// </summary>
        [JsonProperty("MinWeight")]
        public float MinWeight { get; set; }
        [JsonProperty("MaxWeight")]
        public float MaxWeight { get; set; }
        [JsonProperty("Weight")]
        public string Weight { get; set; }
        [JsonProperty("Surcharge")]
        public int Surcharge { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        [JsonProperty("WeightFeeType")]
        public WeightFeeType WeightFeeType { get; set; }
    }
    public class ShipPaymentTypeItemV2 {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("PaymentType")]
        public string PaymentType { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        /// <summary>
        /// GroupType is typed as PaymentGroupTypeEnum, while NewOrderTrip.PaymentGroupType is a
        /// plain int.
        /// </summary>
        [JsonProperty("GroupType")]
        public PaymentGroupTypeEnum GroupType { get; set; }
    }
    public class ShipGoodsTypeItemV2 {
        [JsonProperty("Id")]
        public int Id { get; set; }
        [JsonProperty("GoodsType")]
        public string GoodsType { get; set; }
        [JsonProperty("Surcharge")]
        public int Surcharge { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
    }
}
