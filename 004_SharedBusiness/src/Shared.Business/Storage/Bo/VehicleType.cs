/*
 * Extends the stored vehicle type entity with a localized name from NameLang, JSON options and
 * company ids, and decides whether a destination address is required. It is required only when the
 * option's ObligeEndPoint equals 1. A missing option counts as not required.
 */
using System;
using Newtonsoft.Json;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Business.Storage.Entity;
using Shared.Core.Utilities;

namespace Shared.Business.Storage.Bo
{
    public class VehicleType : VehicleTypeEntity, ICloneable
    {
        public string NameVi => NameLang.GetLang();
        public VehicleTypeOption VehicleTypeOption { get; set; }
        
        public string CompanyIds { get; set; }

        public bool IsRequireDestAddress()
        {
            if (VehicleTypeOption == null) return false;
            return VehicleTypeOption.ObligeEndPoint == 1;
        }

        public object Clone()
        {
            // MemberwiseClone shares VehicleTypeOption with the original, so changing the clone's
            // option object changes both.
            return MemberwiseClone();
        }
    }

    public class VehicleTypeOption
    {
        [JsonProperty("ObligeEndPoint")]
        public int ObligeEndPoint { get; set; }
        
        [JsonProperty("ObligeFinishBook")]
        public int ObligeFinishBook { get; set; }

        [JsonProperty("CustTimerFinishBook")]
        public string CustTimerFinishBook { get; set; }
        
        [JsonProperty("CompanyID")]
        public string CompanyId { get; set; }

        [JsonProperty("Icon")]
        public string Icon { get; set; }
        
        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }
    }
}
