/*
 * Wraps an advertisement model as a bindable dashboard bonus item. The constructor copies its
 * title, image and web link, always sets the type to Advertise and leaves PromotionItemViewModel
 * unset.
 */
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.Promotion;
using Shared.Business.Models;
using Shared.Connect.Controller;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public class DashboardBonusViewModel : BindableBase
    {
        public string Name { get; set; }

        public string Image { get; set; }

        public DashboardBonusType DashboardBonusType { get; set; }

        public PromotionItemViewModel PromotionItemViewModel { get; set; }

        public string LinkAdvertise { get; set; }

        /// <summary>
        /// A null model throws on the first property read.
        /// </summary>
        public DashboardBonusViewModel(AdvertiseModelV2 model)
        {
            Name = model.Title;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Advertise;
            LinkAdvertise = model.LinkWeb;
        }
    }
}
