/*
 * Promotion entry returned in PromotionResponseV3; indexes 0 to 5 match PromotionCode field for
 * field, and it adds a PromoteForCompanyIds string at 6 and a TimeUsed count at 7.
 */
using System;
using Shared.Connect.SerializeByte;
namespace Shared.Connect.Http
{
	public class PromotionCodeV3
	{
        [PropertyIndex(Index = 0)]
        public string Name { get; set; }

        [PropertyIndex(Index = 1)]
        public string Code { get; set; }

        [PropertyIndex(Index = 2)]
        public int Money { get; set; }

        [PropertyIndex(Index = 3)]
        public long TimeEnd { get; set; }

        [PropertyIndex(Index = 4)]
        public bool IsUsed { get; set; }

        [PropertyIndex(Index = 5)]
        public int TimeLimited { get; set; }

		/// <summary>
		/// Company ids travel here as one string, not as a list like the id lists in
		/// CarNearRequest.
		/// </summary>
		[PropertyIndex(Index = 6)]
		public string PromoteForCompanyIds { get; set; }

		[PropertyIndex(Index = 7)]
		public int TimeUsed { get; set; }
	}
}
