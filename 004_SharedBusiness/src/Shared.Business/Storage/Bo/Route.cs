/*
 * Extends the stored route entity with runtime data: an active flag, a localized name from
 * NameLang, its vehicle types and a RouteOption read from JSON. GetIconSource chooses an icon in a
 * fixed order: the option's image link first, then its icon name, then a bundled default route
 * image.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Business.Components.Dashboard;
using Shared.Business.Languages;
using Shared.Business.Resources;
using Shared.Business.Storage.Entity;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Utilities;

namespace Shared.Business.Storage.Bo
{
    public class Route : RouteEntity
    {
        private RouteOption _routeOption;

        /// <summary>
        /// Kept separately from RouteOption.IsActive, which is an enum read from JSON; nothing here
        /// keeps the two in step.
        /// </summary>
        public bool IsActive { get; set; }

        public string RouteName => NameLang.GetLang();

        public List<VehicleType> VehicleTypes { get; set; }

        public RouteOption RouteOption
        {
            // An empty RouteOption is created on the first read. Callers therefore get an option
            // object even when none was loaded, and assigning null only lasts until the next read.
            get => _routeOption ?? (_routeOption = new RouteOption());
            set => _routeOption = value;
        }

        public string GetIconSource(string defaultSource = "")
        {
            if (RouteOption == null) return defaultSource;

            if (Utils.IsValidImagePath(RouteOption.ImageLink)) return RouteOption.ImageLink;

            if (Utils.IsValidImagePath(RouteOption.IconName)) return RouteOption.IconName;

            // When neither option path passes Utils.IsValidImagePath, the bundled route image is
            // returned, not defaultSource.
            return Images.IcRouteDefault;
        }
    }

    public class RouteOption
    {
        /// <summary>
        /// 0: gọi chọn đỉa, 1: gọi điện luôn
        /// </summary>
        [JsonProperty("isActive")]
        public RouteActive IsActive { get; set; }

        /// <summary>
        /// JSON keys differ in case, camelCase for isActive and distanceInviteUser and PascalCase
        /// for the rest. A renamed property must keep its JsonProperty name to stay readable from
        /// stored JSON.
        /// </summary>
        [JsonProperty("distanceInviteUser")] 
        public int DistanceInviteUser { get; set; }

        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }
        
        [JsonProperty("IconName")]
        public string IconName { get; set; }
        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }
        
        [JsonProperty("ActionType")]
        public RouteActionType RouteActionType { get; set; }
        
        [JsonProperty("ImageBanner")]
        public string ImageBanner { get; set; }

        [JsonProperty("Content")]
        public string Content { get; set; }
        
        [JsonProperty("LinkWeb")]
        public string LinkWeb { get; set; }
        
        [JsonProperty("NotifyContent")]
        public string NotifyContent { get; set; }
        
        /// <summary>
        /// ToLatFixed, ToLngFixed and ToAddressFixed hold a fixed destination beside the
        /// IsFixedDestination flag; nothing here checks that they are filled when the flag is true.
        /// </summary>
        [JsonProperty("ToLatFixed")]
        public double ToLatFixed { get; set; }
        
        [JsonProperty("ToLngFixed")]
        public double ToLngFixed { get; set; }
        
        [JsonProperty("IsFixedDestination")]
        public bool IsFixedDestination { get; set; }
        
        [JsonProperty("ToAddressFixed")]
        public string ToAddressFixed { get; set; }
    }
}
