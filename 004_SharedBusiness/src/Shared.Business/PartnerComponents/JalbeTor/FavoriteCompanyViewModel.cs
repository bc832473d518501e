/*
 * Shows companies as rows that can be marked favorite, letting the user toggle each child row or
 * all rows at once through the parent row. Each row's IsActive setter writes straight into its
 * Company's CompanyType, so taps change the Company objects in memory. Only the confirm command
 * saves those objects, reloads the session's company list and goes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Extensions;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    public class FavoriteCompanyViewModel : BindableLayoutViewModel<FavoriteCompanyModel>
    {
        public const int ParentId = 0;

        public DelegateCommand ConfirmCommand { get; set; }

        public FavoriteCompanyViewModel()
        {
            ConfirmCommand = new DelegateCommand(OnConfirm);
        }

        public void UpdateParam(List<Company> list)
        {
            // Companies are de-duplicated with CompanyCompareByGroupName before becoming rows,
            // then sorted by ParentId and, within equal ParentId, by display name.
            var models = list.Distinct(new CompanyCompareByGroupName()).Select(c => new FavoriteCompanyModel().Update(c)).OrderBy(c => c.Model.ParentId).ThenBy(c => c.Name);

            DataSet = models.ToObservableCollection();
        }

        public override void ItemTappedExecute(FavoriteCompanyModel model)
        {
            if (model.IsParent)
            {
                ItemTappedExecuteParentCompany(model);
            }
            else
            {
                ItemTappedExecuteChildCompany(model);
            }
        }

        /// <summary>
        /// The new state is the negation of the tapped parent's own state and goes to every row,
        /// the parent included; an inactive parent therefore turns all rows on.
        /// </summary>
        private void ItemTappedExecuteParentCompany(FavoriteCompanyModel model)
        {
            var newIsActive = !model.IsActive;
            foreach (var model1 in DataSet)
            {
                model1.IsActive = newIsActive;
            }
        }

        private void ItemTappedExecuteChildCompany(FavoriteCompanyModel model)
        {
            model.IsActive = !model.IsActive;
            // Only the first parent row is kept in sync. For example, with three children where
            // two are active, turning on the third sets the parent active.
            var viewModel = DataSet.FirstOrDefault(c => c.IsParent);
            if (viewModel != null)
            {
                viewModel.IsActive = DataSet.Where(c => !c.IsParent).All(c => c.IsActive);
            }
        }

        private void OnConfirm()
        {
            // Saving happens only here; leaving without confirming keeps the CompanyType edits
            // only on the in-memory Company objects.
            foreach (var model in DataSet)
            {
                CompanyDao.Update(model.Model);
            }

            // Reloading after the updates lets later readers of the session see the new company
            // types.
            SessionStore.Current.Companies = CompanyDao.All();

            PageMap.Back();
        }
    }

    public class FavoriteCompanyModel : ViewViewModel<Company>
    {
        #region ===================== Property ===================

        private string _image;

        public string Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }

        private string _name;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private Color _favoriteColor;

        public Color FavoriteColor
        {
            get => _favoriteColor;
            set => SetProperty(ref _favoriteColor, value);
        }

        private bool _isActive;

        public bool IsActive
        {
            get => _isActive;
            // Model must be set before this setter runs, since it writes the Company's
            // CompanyType; Update assigns Model first for that reason.
            set
            {
                _isActive = value;
                FavoriteColor = _isActive ? Color.Gold : Color.DarkGray;
                Model.CompanyType = _isActive ? CompanyType.Favorite : CompanyType.Normal;
            }
        }

        public bool IsParent { get; set; }

        #endregion

        #region ===================== Constructor ===========

        public FavoriteCompanyModel(Action action = null, long timeDelayForSecondTap = 500)
            : base(action, timeDelayForSecondTap)
        {
        }

        public FavoriteCompanyModel Update(Company company)
        {
            Model = company;

            Image = company.GetIconSource();
            // A non-blank group name takes the place of the company's own name.
            Name = !string.IsNullOrWhiteSpace(company.CompanyOption?.GroupName) ? company.CompanyOption.GroupName : company.Name;
            IsActive = company.CompanyType == CompanyType.Favorite;
            IsParent = company.ParentId == 0;

            return this;
        }

        #endregion
    }
}
