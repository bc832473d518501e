/*
 * Backs a popup where the user picks a favorite taxi company, then checks which favorites have a
 * promotion running. UpdateParam collapses the supplied companies into one row per option group
 * and fills DataSet, then schedules the promotion request. A tapped row rewrites CompanyType on
 * every company in Param.Companies and saves each through CompanyDao. It then reloads
 * SessionStore.Current.Companies, closes the popup and hands the chosen company to the caller's
 * CallBack. The promotion reply turns the promotion icon on or off for rows whose company key it
 * names. FavoriteCompanyModel is the row: icon, text, description and highlight derived from a
 * Company.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Linq;
using Shared.Business.Resources;
using Shared.Connect.ApiCore;
using Shared.Connect.Controller.ApiPromotion;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Syncfusion.DataSource;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    public class FavoriteCompanyPopupViewModel : BindableLayoutViewModel<FavoriteCompanyModel>
    {
        /// <summary>
        /// Kept so the tap handlers can rewrite the whole company list, not just the grouped rows
        /// on screen.
        /// </summary>
        private FavoriteCompanyParam Param { get; set; }

        public void UpdateParam(FavoriteCompanyParam param)
        {
            Param = param;
            // Parents are collected first so each group's representative can look up its parent
            // and see whether that parent is already the favorite.
            var parents = param.Companies.Where(company => company.IsParent()).ToList();
            
            // Companies whose CompanyOption is null all fall into one group with a null key.
            var list = param.Companies.GroupBy(company => company.CompanyOption?.GroupName)
                .Select(g =>
                {
                    // A group is shown through its company with the smallest Group number, and a
                    // missing option counts as 0. For a group holding a Group 2 entry and a Group
                    // 1 entry, the Group 1 entry is shown.
                    var firstOrDefault = g.OrderBy(company => company.CompanyOption?.Group ?? 0).FirstOrDefault();
                    // A missing ParentId is matched as 0.
                    var parent = parents.FirstOrDefault(company => company.CompanyKey == (firstOrDefault?.ParentId ?? 0));
                    // Passing true when the parent is the favorite leaves this row unhighlighted
                    // even if the company itself is a favorite.
                    return new FavoriteCompanyModel().Update(firstOrDefault, parent?.CompanyType == CompanyType.Favorite);
                });
            // Rows are ordered by ParentId ascending, then by display text.
            DataSet = list.OrderBy(c => c.Model.ParentId).ThenBy(c => c.Text).ToObservableCollection();
            // The promotion lookup starts after a 500 delay through the PostDelayed timer
            // extension, once DataSet has already been replaced.
            new System.Timers.Timer().PostDelayed(GetCompanyPromotionStatus, 500);
        }

        public override void ItemTappedExecute(FavoriteCompanyModel model)
        {
            if (model.Model.IsParent())
            {
                ItemTappedExecuteParentCompany(model);
            }
            else
            {
                ItemTappedExecuteChildCompany(model);
            }
        }

        private void ItemTappedExecuteParentCompany(FavoriteCompanyModel model)
        {
            foreach (var company in Param.Companies)
            {
                // Picking a parent makes it, and each company whose ParentId equals its key, a
                // favorite. Every other company becomes Home.
                company.CompanyType = company.CompanyKey == model.Model.CompanyKey || company.ParentId == model.Model.CompanyKey
                    ? CompanyType.Favorite
                    : CompanyType.Home;
                // Each company is saved here so that CompanyDao.All() in OnConfirm returns the new
                // types.
                CompanyDao.Update(company);
            }
            
            OnConfirm(model);
        }

        private void ItemTappedExecuteChildCompany(FavoriteCompanyModel model)
        {
            foreach (var company in Param.Companies)
            {
                // Picking a child makes just that company a favorite and demotes everything else,
                // its parent included, to Home.
                company.CompanyType = company.CompanyKey == model.Model.CompanyKey ? CompanyType.Favorite : CompanyType.Home;
                CompanyDao.Update(company);
            }
            
            OnConfirm(model);
        }

        private async void OnConfirm(FavoriteCompanyModel model)
        {
            // The session list is reloaded from storage before the popup closes and the callback
            // runs, so the caller sees the saved favorites.
            SessionStore.Current.Companies = CompanyDao.All();
            await LfPopupPage.DismissAsync();
            Param?.CallBack(model.Model);
        }

        private async void GetCompanyPromotionStatus()
        {
            // Favorites are read from the session list rather than from Param, as it stands when
            // the delayed call runs.
            var companyIds = SessionStore.Current.Companies.Where(company => company.CompanyType == CompanyType.Favorite)
                .Select(company => company.CompanyKey).ToList();

            var param = new CompanyPromotionStatusRequest
            {
                UserName = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CompanyIds = companyIds
            };

            await new CompanyPromotionStatusController().OnSubscribe(param).OnError((i, response) =>
            {
                Toast.Show(Strings.CompanyPromotionStatusFail);
            }).OnComplete(async response =>
            {
                // The reply is dropped if the popup with this Id is no longer showing.
                if (!LfPopupPage.IsShowing(Id))
                {
                    Logger.Debug("GetCompanyPromotionStatus không hiện thị=>>>");
                    return;
                }
                // An empty reply leaves every row's icon as it was.
                if (response.CompanyPromotionStatusItems.Empty()) return;
                foreach (var favoriteCompanyModel in DataSet)
                {
                    var companyPromotionStatusItem = response.CompanyPromotionStatusItems.FirstOrDefault(model => favoriteCompanyModel.Model.CompanyKey == model.CompanyId);
                    // Rows with no matching item keep their current icon visibility.
                    if (companyPromotionStatusItem != null)
                    {
                        favoriteCompanyModel.IsVisibleIcon = companyPromotionStatusItem.Status == CompanyPromotionStatusEnum.Active;
                    }
                }
            });
        }
    }

    /// <summary>
    /// Row for one company: Model holds the Company, and the icon, display name, description and
    /// favorite highlight are derived from it.
    /// </summary>
    public class FavoriteCompanyModel : IconTextViewModel<string, Company>
    {
        private ImageSource _source;
        private string _desc;
        
        public ImageSource Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }

        public DelegateCommand InfoCommand { set; get; }

        public string Desc
        {
            get => _desc;
            set => SetProperty(ref _desc, value);
        }
        
        public FavoriteCompanyModel(Action action = null) : base(action) { }

        public FavoriteCompanyModel Update(Company company, bool isParentFav)
        {
            Model = company;
            Source = company.GetIconSource();
            Text = company.GetDisplayName();
            // A favorite gets the bold, tinted style only when its parent is not the favorite.
            UpdateActiveStyle(company.CompanyType == CompanyType.Favorite && !isParentFav);
            return this;
        }

        public FavoriteCompanyModel UpdateDesc(Company company)
        {
            // Without a description in the option, a parent gets the select-all-favorites text and
            // any other company an empty string.
            if(!string.IsNullOrWhiteSpace(company.CompanyOption?.Desc))
            {
                Desc = company.CompanyOption.Desc;
            }
            else
            {
                Desc = company.IsParent() ? Strings.BookCompanyTaxiSelectAllFavorites : string.Empty;
            }

            return this;
        }

        /// <summary>
        /// Refreshes Model, icon and text but leaves BgColor and FontAttributes as they were.
        /// </summary>
        public FavoriteCompanyModel UpdateWhenSelected(Company company)
        {
            Model = company;
            Source = company.GetIconSource();
            Text = company.GetDisplayName();
            return this;
        }

        private void UpdateActiveStyle(bool active)
        {
            BgColor = active ? Colors.JalbeTorActiveFavBg : Colors.BgLight;
            FontAttributes = active ? FontAttributes.Bold : FontAttributes.None;
        }

        public void UpdateCompanyType(bool active)
        {
            // Changes only the in-memory Company and writes nothing through CompanyDao.
            Model.CompanyType = active ? CompanyType.Favorite : CompanyType.Home;
        }
    }

    public class FavoriteCompanyParam
    {
        public List<Company> Companies { get; set; }

        public Action<Company> CallBack { get; set; }
    }
}
