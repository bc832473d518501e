/*
 * Holds the price data for the sync. PriceSync is a byte-serialized record listed in
 * SyncDataResponse.Prices. PriceJsonModel, PriceMark, WaitTime and PriceStep describe a JSON shape
 * that Newtonsoft.Json reads through short JsonProperty keys. PriceMark is the only type with
 * behaviour, which is an ordering by Level.
 */
using Newtonsoft.Json;
using Shared.Connect.SerializeByte;
using System.Collections.Generic;
using Shared.Core.Utilities;

namespace Shared.Connect.Http.Sync.Model
{
    public class PriceSync
    {
        /// <summary>
        /// This explicit parameterless constructor sets nothing. ListVehicleTypes and the string
        /// properties therefore stay null until they are assigned.
        /// </summary>
        public PriceSync()
        {
        }

        [PropertyIndex(Index = 0)]
        public int PriceId { get; set; }

        [PropertyIndex(Index = 1)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 2)]
        public List<int> ListVehicleTypes { get; set; }

        [PropertyIndex(Index = 3)]
        public long PriceApplyDate { get; set; }

        [PropertyIndex(Index = 4)]
        public long PriceEndDate { get; set; }

        [PropertyIndex(Index = 5)]
        public string PriceFormula { get; set; }

        [PropertyIndex(Index = 6)]
        public int DownPercent2Ways { get; set; }

        [PropertyIndex(Index = 7)]
        public int BeginKm2Ways { get; set; }

        [PropertyIndex(Index = 8)]
        public string PriceFormulaJson { get; set; }

        [PropertyIndex(Index = 9)]
        public string PriceJson { get; set; }
    }

    /// <summary>
    /// The keys Congthuc and CongthucTrogia both hold lists of PriceMark. GioCho and BuocNhay each
    /// hold a single nested object, which is left null when the key is absent.
    /// </summary>
    public class PriceJsonModel
    {
        [JsonProperty("Congthuc")]
        public List<PriceMark> PriceMarks { get; set; }

        [JsonProperty("CongthucTrogia")]
        public List<PriceMark> DownPriceMarks { get; set; }

        [JsonProperty("GioCho")]
        public WaitTime WaitTime { get; set; }

        [JsonProperty("BuocNhay")]
        public PriceStep PriceStep { get; set; }
    }

    public class PriceMark : System.IComparable<PriceMark>
    {
        [JsonProperty("lv")]
        public int Level { get; set; }

        [JsonProperty("n")]
        public string n { get; set; }

        [JsonProperty("kf")]
        public int Start { get; set; }

        [JsonProperty("kt")]
        public int End { get; set; }

        [JsonProperty("p")]
        public int PricePerKm { get; set; }

        /// <summary>
        /// Orders marks by Level alone through Utils.Increase, so sorting a List of PriceMark
        /// ignores Start, End and PricePerKm. Passing null as other throws, because other.Level is
        /// read directly.
        /// </summary>
        public int CompareTo(PriceMark other)
        {
            return Utils.Increase(Level, other.Level);
        }
    }

    /// <summary>
    /// WaitTime and PriceStep carry only ints, each under a one-letter JSON key.
    /// </summary>
    public class WaitTime
    {
        [JsonProperty("f")]
        public int FirstFreeSeconds { get; set; }

        [JsonProperty("m")]
        public int SecondsPerThousand { get; set; }

        [JsonProperty("n")]
        public int NextFreeSeconds { get; set; }
    }

    public class PriceStep
    {
        [JsonProperty("j")]
        public int MoneyInFire { get; set; }

        [JsonProperty("w")]
        public int MoneyInWait { get; set; }
    }
}
