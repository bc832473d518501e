/*
 * Holds one promotion code and its discount, which is either a fixed money amount or a percentage,
 * and turns it into display text or a discount amount. It is filled from a price-check response,
 * from a single vehicle price entry, from another store, or by Update from the active booking in
 * SessionStore. In the last two sources, the entry used is the one whose CarType matches the
 * booked vehicle's VehicleId. GetCompanyIds reads PromotionInfo, which none of these fill, so it
 * must be assigned separately.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Storage.Constant
{
    public class PromotionStore
    {
        /// <summary>
        /// Only this constructor sets defaults of an empty code and the Money format; the others
        /// leave unset properties at their type defaults.
        /// </summary>
        public PromotionStore()
        {
            Code = string.Empty;
            PromoteFormat = PromoteType.Money;
            PercentSale = 0;
        }

        public PromotionStore(CheckPriceAndSaleOffCodeResponseV5 response)
        {
            // Matching by the booked vehicle's id means a price entry for another car type is
            // ignored, and the store stays unfilled.
            var booked = SessionStore.ActiveBooked;
            var vehicleWithPrice = response.ChildPrices?.Find(c => c.CarType == booked.VehicleType?.VehicleId);
            if (vehicleWithPrice == null) return;

            Code = vehicleWithPrice.SuggestSaleCode;
            PromoteFormat = vehicleWithPrice.PromoteFormat;
            MoneySale = vehicleWithPrice.MoneySale;
            PercentSale = vehicleWithPrice.PercentSale;
        }

        public PromotionStore(VehicleWithPriceV3 promotion)
        {
            if (promotion == null) return;
            Code = promotion.SuggestSaleCode;
            PromoteFormat = promotion.PromoteFormat;
            MoneySale = promotion.MoneySale;
            PercentSale = promotion.PercentSale;
        }

        [JsonProperty("Code")]
        public string Code { get; set; }

        [JsonProperty("PromoteFormat")]
        public PromoteType PromoteFormat { get; set; }

        [JsonProperty("MoneySale")]
        public int MoneySale { get; set; }

        [JsonProperty("PercentSale")]
        public int PercentSale { get; set; }

        [JsonProperty("IsApplicable")]
        public bool IsApplicable { get; set; }

        [JsonIgnore]
        public PromotionCodeV5 PromotionInfo { get; set; }

        /// <summary>
        /// Copies only the four discount fields; IsApplicable and PromotionInfo keep their current
        /// values. It returns this so calls can be chained, and a null store changes nothing.
        /// </summary>
        public PromotionStore Set(PromotionStore store)
        {
            if (store == null) return this;
            Code = store.Code;
            MoneySale = store.MoneySale;
            PercentSale = store.PercentSale;
            PromoteFormat = store.PromoteFormat;
            return this;
        }

        public void Update()
        {
            var booked = SessionStore.ActiveBooked;
            var vehicleWithPrice = booked.ChildPrices?.Find(c => c.CarType == booked.VehicleType?.VehicleId);
            // Code becomes null when the booking has no price entry for its vehicle type.
            Code = vehicleWithPrice?.SuggestSaleCode;
            if (vehicleWithPrice != null)
            {
                var promoteFormat = vehicleWithPrice.PromoteFormat;
                // Any other format value is not copied, so PromoteFormat keeps what it held
                // before.
                if (promoteFormat == PromoteType.Money || promoteFormat == PromoteType.Percent)
                {
                    PromoteFormat = vehicleWithPrice.PromoteFormat;
                }
            }

            MoneySale = vehicleWithPrice?.MoneySale ?? 0;
            PercentSale = vehicleWithPrice?.PercentSale ?? 0;
            // With no matching entry the store falls back to a zero money discount.
            if (vehicleWithPrice == null) PromoteFormat = PromoteType.Money;
        }

        public string GetMoneyByType()
        {
            return UiUtils.FormatMoneyByType(MoneySale, PromoteFormat, PercentSale);
        }

        /// <summary>
        /// Get money Or percent calculated<br></br>
        /// Chỉ dùng hiển thị trên màn hình order (màn ngay sau nhấn đặt xe)
        /// </summary>
        /// <returns></returns>
        public string GetPromotionValueViewByOrder()
        {
            if (PromoteFormat == PromoteType.Percent)
            {
                // A percent promotion with a positive MoneySale passes both numbers to the
                // confirm-order format string; otherwise only the percentage is shown.
                if (MoneySale > 0)
                {
                    return string.Format(Strings.ConfirmOrderPromotionValue, Utils.FormatNumber(PercentSale),
                        Utils.FormatMoney(MoneySale));
                }

                return string.Format(Strings.Percent, Utils.FormatNumber(PercentSale));
            }
            else
            {
                return Utils.FormatMoney(MoneySale);
            }
        }
        
        /// <summary>
        /// Convert 1 đối tượng PromotionStore -> Ouput value discount
        /// </summary>
        /// <param name="price">Giá cước đặt xe</param>
        /// <returns>Outputvalue (Tính số tiền được giảm)</returns>
        public double GetPromotionValue(double price)
        {
            /* 0: mã giảm theo tiền; 1 mã giảm theo phần trăm */
            if (PromoteFormat == PromoteType.Money)
            {
                // The fixed amount is returned whatever the price is.
                return MoneySale;
            }
            else
            {
                // Any format other than Money is treated as a percentage, for example price 200000
                // and PercentSale 10 give 20000.
                return price * PercentSale / 100d;
            }
        }

        public List<int> GetCompanyIds()
        {
            // Null is returned when there is no promotion info or no company list, unlike an empty
            // list when the text has no valid ids.
            var promoteForCompany = PromotionInfo?.PromoteForCompanyIds;
            if (promoteForCompany == null) return null;
            // For example "3, 7,,x" gives [3, 7]: blank and unparsable parts map to -1 and are
            // filtered out, so a literal -1 in the text is dropped too.
            return promoteForCompany.Split(',')
                .Select(s =>
                {
                    var company = s.Trim();
                    if (string.IsNullOrWhiteSpace(company)) return -1;

                    try
                    {
                        // Both non-numeric text and values beyond int range throw here and are
                        // caught below.
                        return int.Parse(company);
                    }
                    catch (System.Exception e)
                    {
                        return -1;
                    }
                })
                .Where(s => s != -1)
                .ToList();
        }
    }
}
