/*
 * Generic view models for a list tab: the label model is a list of TModel, while DataSource holds
 * the TViewModel items shown on screen. The three-parameter form only adds a settable Request of
 * any type. Tap, fetch-success, reload and update are empty virtual hooks that subclasses fill in.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Home.Trips;
using Shared.Core.MVVM;

namespace Shared.Business.PartnerComponents
{
    public class TabItemViewModel<TRequest, TModel, TViewModel> : TabItemViewModel<TModel, TViewModel>
    {
        public TRequest Request { get; set; }

        public TabItemViewModel(Action action = null, long timeDelayForSecondTap = 500) : base(action, timeDelayForSecondTap)
        {
        }
    }

    public class TabItemViewModel<TModel, TViewModel> : LabelViewModel<string, System.Collections.Generic.List<TModel>>
    {
        public TabItemKey Key { get; set; }

        bool _isActive;
        [Obsolete]
        public bool IsActive { get =>  _isActive; set => SetProperty(ref _isActive, value); }

        public List<TViewModel> DataSource { get; set; }

        /// <summary>
        /// DataSource is created on the first Add, so it stays null until then and readers must
        /// allow for null.
        /// </summary>
        protected void Add(TViewModel model)
        {
            if (DataSource == null)
                DataSource = new List<TViewModel>();
            DataSource.Add(model);
        }

        /// <summary>
        /// Both lists are emptied in place rather than replaced, and a null list is simply skipped.
        /// </summary>
        public virtual void SetNoResult()
        {
            Model?.Clear();
            DataSource?.Clear();
        }

        public virtual void ItemTappedExecute(TViewModel model)
        {

        }

        public virtual void FetchDataSuccess(System.Collections.Generic.List<TModel> trips, TabItemViewActionType type)
        {

        }

        /// <summary>
        /// The tap action and second-tap delay, 500 by default, go straight to the base label view
        /// model.
        /// </summary>
        public TabItemViewModel(Action action = null, long timeDelayForSecondTap = 500) : base(action, timeDelayForSecondTap)
        {
        }

        public virtual void OnTabReload()
        {

        }

        public virtual void OnTabUpdate()
        {

        }
    }
}
