/*
 * Holds a company's price list for a set of vehicle types and turns its PriceJson text into a
 * three-tier PriceJsonResult: an opening distance and price, a level-1 range and price, and a
 * final level start and price. The result is parsed on first read and cached in a private field.
 * The setter replaces that cache directly, and assigning null makes the next read parse again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Connect.Http.Sync.Model;

namespace Shared.Business.Storage.Bo
{
    public class Price
    {
        private PriceJsonResult _priceJsonResult;

        public int PriceListId { get; set; }
        public int CompanyId { get; set; }
        public List<int> ListVehicleTypes { get; set; }
        public long PriceApplyDate { get; set; }
        public long PriceEndDate { get; set; }
        public string PriceFormula { get; set; }
        public int DownPercent2Ways { get; set; }
        public int BeginKm2Ways { get; set; }
        public string PriceFormulaJson { get; set; }
        public string PriceJson { get; set; }

        public PriceJsonResult PriceJsonResult
        {
            get
            {
                // Once a result is cached, later changes to PriceJson are not seen until the cache
                // is replaced or set to null.
                if (_priceJsonResult != null) return _priceJsonResult;
                try
                {
                    // Empty text deserializes to null and yields an all-zero result that gets
                    // cached. Null text makes DeserializeObject throw, which the catch absorbs.
                    var priceJson = JsonConvert.DeserializeObject<PriceJsonModel>(PriceJson);
                    var result = new PriceJsonResult();
                    if (priceJson?.PriceMarks != null && priceJson.PriceMarks.Count > 0)
                    {
                        // Marks are sorted with their default comparison, so Last below takes the
                        // final mark in that order and not one with a particular Level.
                        priceJson.PriceMarks.Sort();
                        // Example: level 1 ends at 2 km for 10000, level 2 runs 2 to 10 km for
                        // 9000, level 3 starts at 10 km for 8000. This gives DistanceOpen 2,
                        // PriceOpen 10000, level 1 from 2 to 10 at 9000, and level 2 from 10 at
                        // 8000.
                        var priceMark = priceJson.PriceMarks.Find(mark => mark.Level == 1);
                        if (priceMark != null)
                        {
                            result.DistanceOpen = priceMark.End;
                            result.PriceOpen = priceMark.PricePerKm;
                        }

                        priceMark = priceJson.PriceMarks.Find(mark => mark.Level == 2);
                        if (priceMark != null)
                        {
                            result.DistanceLevel1From = priceMark.Start;
                            result.DistanceLevel1To = priceMark.End;
                            result.PriceLevel1 = priceMark.PricePerKm;
                        }

                        // With a single mark, Last is that same level-1 mark, so DistanceLevel2
                        // takes its Start and PriceLevel2 takes its price.
                        priceMark = priceJson.PriceMarks.Last();
                        if (priceMark != null)
                        {
                            result.DistanceLevel2 = priceMark.Start;
                            result.PriceLevel2 = priceMark.PricePerKm;
                        }
                    }

                    _priceJsonResult = result;
                }
                catch (Exception)
                {
                    // Swallow
                }

                // After a failed parse this returns null, or whatever was last assigned. The parse
                // is then tried again on each read until one succeeds.
                return _priceJsonResult;
            }
            set => _priceJsonResult = value;
        }
    }

    /// <summary>
    /// A tier absent from the JSON leaves its distances and price at zero.
    /// </summary>
    public class PriceJsonResult
    {
        /// <summary>
        /// khoảng cách mở cửa.
        /// </summary>
        public double DistanceOpen { get; set; }

        /// <summary>
        /// giá cước km mở cửa.
        /// </summary>
        public int PriceOpen { get; set; }

        /// <summary>
        /// khoảng cách từ km ở level 1.
        /// </summary>
        public double DistanceLevel1From { get; set; }

        /// <summary>
        /// khoảng cách đến km ở level 1.
        /// </summary>
        public double DistanceLevel1To { get; set; }

        /// <summary>
        /// giá cước km ở level 1.
        /// </summary>
        public int PriceLevel1 { get; set; }

        /// <summary>
        /// khoảng cách từ km ở level 2.
        /// </summary>
        public double DistanceLevel2 { get; set; }

        /// <summary>
        /// giá cước km ở level 2.
        /// </summary>
        public int PriceLevel2 { get; set; }
    }
}
