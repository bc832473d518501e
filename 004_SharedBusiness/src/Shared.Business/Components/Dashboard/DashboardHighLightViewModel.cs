/*
 * Maps two kinds of highlight source into one display shape for the dashboard. An invalid image
 * path is replaced with the app logo, so ImageLink is never left with a path that fails
 * IsValidImagePath. The address source keeps its server id and builds a group from flat fields,
 * while the dashboard model passes its Group object through and leaves ServerId at 0.
 */
using Shared.Connect.Controller;
using Shared.Connect.Http.Sync.Model;
using Shared.Business.Storage.Bo;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Dashboard
{
    public class DashboardHighLight
    {
        public int ServerId { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Neither Map method sets CustomName, so it is null unless a caller assigns it later.
        /// </summary>
        public string CustomName { get; set; }
        
        public string Address { get; set; }
        public string Description { get; set; }
        public float Lat { get; set; }
        public float Lng { get; set; }
        public int SaleOff { get; set; }
        public string ImageLink { get; set; }

        public HighlightGroup Group { get; set; }
        /// <summary>
        /// This is the item's own order, separate from Group.Sort, which comes from GroupSort in
        /// the address mapping.
        /// </summary>
        public int Sort { get; set; }

        public string ExtendJson { get; set; }
        public static DashboardHighLight Map(HighLightAddress model)
        {
            // Group is rebuilt from GroupId, GroupName and GroupSort because the address source
            // stores the group as flat fields.
            return new DashboardHighLight()
            {
                ServerId = model.ServerId, 
                Name = model.Name,
                Address = model.Address,
                Description = model.Description,
                Lat = model.Lat,
                Lng = model.Lng,
                SaleOff = model.SaleOff,
                ImageLink = model.ImageLink.IsValidImagePath() ? model.ImageLink : Images.IcAboutLogo,
                Group = new HighlightGroup()
                {
                    GroupId = model.GroupId,
                    GroupName = model.GroupName,
                    Sort = model.GroupSort
                },
                Sort = model.Sort,
                ExtendJson = model.ExtendJson
            };
        }
        
        /// <summary>
        /// ServerId is not copied here and stays 0, so code that identifies items by ServerId
        /// cannot tell apart items mapped from this source.
        /// </summary>
        public static DashboardHighLight Map(DashboardHighLightModel model)
        {
            return new DashboardHighLight()
            {
                Name = model.Name,
                Address = model.Address,
                Description = model.Description,
                Lat = model.Lat,
                Lng = model.Lng,
                SaleOff = model.SaleOff,
                ImageLink = model.ImageLink.IsValidImagePath() ? model.ImageLink : Images.IcAboutLogo,
                Group = model.Group,
                Sort = model.Sort,
                ExtendJson = model.ExtendJson
            };
        }

    }
}
