/*
 * Turns a promotion code (two shapes) or an advertisement (two shapes) into one dashboard bonus
 * item with a shared name, image and kind. Promotion sources also fill a PromotionItemViewModel
 * built from the code's parsed server data, while advertisement sources fill only LinkAdvertise.
 * DashboardBonusType tells consumers which of the two is set.
 */
using System;
using Shared.Connect;
using Shared.Connect.Http;
using Shared.Connect.Constant;
using Shared.Connect.Model;
using Shared.Core.Utilities;
using Shared.Business.Components.Promotion;
using Shared.Connect.Controller;

namespace Shared.Business.Components.Dashboard
{
    public class DashboardBonusModel
    {
        public string Name { get; set; }
        public string Image { get; set; }
        public DashboardBonusType DashboardBonusType { get; set; }
        public PromotionItemViewModel PromotionItemViewModel { get; set; }
        public string LinkAdvertise { get; set; }

        public DashboardBonusModel(PromotionCodeV4 model)
        {
            Name = model.Name;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Promotion;

            // The parsed code may be null, so each field falls back on its own: PromoteType
            // becomes Zalo, Code becomes an empty string and Banner stays null.
            var serverModel = model.ConvertJsonCode();

            PromotionItemViewModel = new PromotionItemViewModel()
            {
                Name = model.Name,
                TimeEnd = model.TimeEnd,
                PromoteType = serverModel?.PromoteType ?? PromoteType.Zalo,
                Code = serverModel?.Code ?? String.Empty,
                Banner = serverModel?.Banner,
                Money = model.Money
            };
        }

        public DashboardBonusModel(PromotionCodeV5 model)
        {
            Name = model.Name;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Promotion;

            // When the V5 source has no parsed model, a fresh PromotionCodeModel supplies whatever
            // defaults that type has, so the fields below are read without null checks.
            var serverModel = model.PromotionModel ?? new PromotionCodeModel();

            PromotionItemViewModel = new PromotionItemViewModel()
            {
                Name = model.Name,
                TimeEnd = model.TimeEnd,
                PromoteType = serverModel.PromoteType,
                Code = serverModel.Code,
                Banner = serverModel.Banner,
                Money = model.Money,
                PromoteForCompanyIds = model.PromoteForCompanyIds
            };
        }

        /// <summary>
        /// Advertisement items leave PromotionItemViewModel null, so code reading it must check
        /// DashboardBonusType first.
        /// </summary>
        public DashboardBonusModel(AdvertiseModel model)
        {
            Name = model.Title;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Advertise;
            LinkAdvertise = model.LinkWeb;
        }

        public DashboardBonusModel(AdvertiseModelV2 model)
        {
            Name = model.Title;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Advertise;
            LinkAdvertise = model.LinkWeb;
        }

        /// <summary>
        /// Leaves every property at its default, with a null name and image and the type's default
        /// DashboardBonusType.
        /// </summary>
        public DashboardBonusModel()
        {
        }
    }
}
