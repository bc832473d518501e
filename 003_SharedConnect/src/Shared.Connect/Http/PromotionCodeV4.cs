/*
 * Promotion entry returned in PromotionResponseV4, extending the V3 layout with an image, a
 * highlight flag, a web view link, a display flag and a maximum money value at indexes 8 to 12.
 * Index 1 holds JsonCode in place of a plain code; ConvertJsonCode turns it into a
 * PromotionCodeModel, and GetStateItem derives a StateDiscount from the end time and the remaining
 * use count. Neither method changes the object, so both can be called in any order.
 */
using System;
using Shared.Connect.Constant;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;
using Newtonsoft.Json;
using Shared.Core.Extender;
using Shared.Core.Log;

namespace Shared.Connect.Http
{
	public class PromotionCodeV4
	{
		[PropertyIndex(Index = 0)]
		public string Name { get; set; }

		[PropertyIndex(Index = 1)]
		public string JsonCode { get; set; }

		[PropertyIndex(Index = 2)]
		public int Money { get; set; }

		[PropertyIndex(Index = 3)]
		public long TimeEnd { get; set; }

		[PropertyIndex(Index = 4)]
		public bool IsUsed { get; set; }

		[PropertyIndex(Index = 5)]
		public int TimeLimited { get; set; }

		[PropertyIndex(Index = 6)]
		public string PromoteForCompanyIds { get; set; }

		[PropertyIndex(Index = 7)]
		public int TimeUsed { get; set; }

		[PropertyIndex(Index = 8)]
		public string Image { get; set; }

		[PropertyIndex(Index = 9)]
		public bool Highlight { get; set; }

		[PropertyIndex(Index = 10)]
		public string LinkWebView { get; set; }

		[PropertyIndex(Index = 11)]
		public bool IsDisplay { get; set; }

		[PropertyIndex(Index = 12)]
		public int MaxMoney { get; set; }

		/// <summary>
		/// Parses JsonCode with Newtonsoft; any exception is logged at debug level and replaced by
		/// a model whose Code is the raw JsonCode and whose PromoteType is ByMoney. For example, a
		/// bare code such as SALE10 is not valid JSON, so it comes back as Code SALE10 with
		/// ByMoney.
		/// </summary>
		public PromotionCodeModel ConvertJsonCode()
		{
			try
			{
				return JsonConvert.DeserializeObject<PromotionCodeModel>(JsonCode);
			}
			catch (Exception ex)
			{
				Logger.Debug("PromotionCodeModel ConvertJsonCode = ", ex);
				return new PromotionCodeModel
				{
					Code = JsonCode,
					PromoteType = PromoteType.ByMoney,
				};
			}
		}

		public StateDiscount GetStateItem()
		{
			StateDiscount stateDiscount;
			// Expiry is tested before the use count: a TimeEnd of 0 or less skips the expiry test,
			// and an end earlier than DateTime.Now.CurrentSeconds() gives Disable, so TimeEnd must
			// be on the same scale as that value. A code that is both expired and used up
			// therefore reports Disable, not Used.
			if (TimeEnd > 0 && TimeEnd < DateTime.Now.CurrentSeconds())
				stateDiscount = StateDiscount.Disable;
			else if (TimeLimited - TimeUsed <= 0)
				stateDiscount = StateDiscount.Used;
			else stateDiscount = StateDiscount.Enable;
			// Reached with Used when TimeLimited minus TimeUsed is zero or less, e.g. 3 - 3 = 0,
			// and with Enable when uses remain, e.g. 3 - 1 = 2.
			return stateDiscount;
		}
	}
}
