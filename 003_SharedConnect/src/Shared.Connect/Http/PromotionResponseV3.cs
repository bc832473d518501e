/*
 * Reply to GetSaleOffCodeV3Controller, holding the list of PromotionCodeV3 entries at index 0.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
	public class PromotionResponseV3
    {
        [PropertyIndex(Index = 0)]
        public List<PromotionCodeV3> Promotions { get; set; }

    } 
}
