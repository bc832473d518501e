/*
 * Richer per-vehicle price quote that can be read both from the SerializeByte format and from
 * JSON. It holds base and driver price, sale amounts and percentages, a suggested sale code,
 * additions, promotion format, price type and description. The properties at indexes 0 to 11 carry
 * both a PropertyIndex and a JSON name.
 */
using Newtonsoft.Json;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Model
{
    public class VehicleWithPriceV2
    {
        /// <summary>
        /// CarType
        /// </summary>
        [PropertyIndex(Index = 0)]
        [JsonProperty("CarType")]
        public int CarType { get; set; }
        /// <summary>
        /// Price
        /// </summary>
        [PropertyIndex(Index = 1)]
        [JsonProperty("Price")]
        public int Price { get; set; }

        /// <summary>
        /// DriverPrice
        /// </summary>
        [PropertyIndex(Index = 2)]
        [JsonProperty("DriverPrice")]
        public int DriverPrice { get; set; }
        /// <summary>
        /// MoneySale
        /// </summary>
        [PropertyIndex(Index = 3)]
        [JsonProperty("MoneySale")]
        public int MoneySale { get; set; }

        /// <summary>
        /// PercentSale
        /// </summary>
        [PropertyIndex(Index = 4)]
        [JsonProperty("PercentSale")]
        public int PercentSale { get; set; }

        /// <summary>
        /// ValueSale
        /// </summary>
        [PropertyIndex(Index = 5)]
        [JsonProperty("ValueSale")]
        public int ValueSale { get; set; }

        /// <summary>
        /// SuggestSaleCode
        /// </summary>
        [PropertyIndex(Index = 6)]
        [JsonProperty("SuggestSaleCode")]
        public string SuggestSaleCode { get; set; }

        /// <summary>
        /// PercentAddition
        /// </summary>
        [PropertyIndex(Index = 7)]
        [JsonProperty("PercentAddition")]
        public int PercentAddition { get; set; }

        /// <summary>
        /// ValueAddition
        /// </summary>
        [PropertyIndex(Index = 8)]
        [JsonProperty("ValueAddition")]
        public int ValueAddition { get; set; }

        /// <summary>
        /// PromoteFormat
        /// </summary>
        [PropertyIndex(Index = 9)]
        [JsonProperty("PromoteFormat")]
        public int PromoteFormat { get; set; }
        /// <summary>
        /// PriceType
        /// </summary>
        [PropertyIndex(Index = 10)]
        [JsonProperty("PriceType")]
        public byte PriceType { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [PropertyIndex(Index = 11)]
        [JsonProperty("Description")]
        public string Description { get; set; }
        /// <summary>
        /// DebtFee and IncreaseStatus carry JSON names but no PropertyIndex, unlike the fields
        /// above.
        /// </summary>
        [JsonProperty("DebtFee")]
        public int DebtFee { get; set; }
        [JsonProperty("IncreaseStatus")]
        public int IncreaseStatus { get; set; }
    }

    /// <summary>
    /// Values for IncreaseStatus are distinct powers of two, so they combine with bitwise OR;
    /// weight plus time gives 5. A test such as (status &amp; IncreaseByDebt) != 0 picks one out.
    /// They are static fields, not const, so they cannot be used as switch case labels.
    /// </summary>
    public class IncreaseStatusEnum
    {
        public static int IncreaseByWeight = 1;
        public static int IncreaseByWeather = 2;
        public static int IncreaseByTime = 4;
        public static int IncreaseByDebt = 8;
    }
}
