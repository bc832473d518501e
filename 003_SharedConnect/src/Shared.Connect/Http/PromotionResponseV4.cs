/*
 * Reply to GetSaleOffCodeV4Controller, with PromotionCodeV4 entries at index 0 and AdvertiseModel
 * entries at index 1.
 */
using System;
using System.Collections.Generic;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
	public class PromotionResponseV4
    {
        [PropertyIndex(Index = 0)]
        public List<PromotionCodeV4> PromotionList { get; set; }

        [PropertyIndex(Index = 1)]
        public List<AdvertiseModel> Advertises { get; set; }

    } 
}
