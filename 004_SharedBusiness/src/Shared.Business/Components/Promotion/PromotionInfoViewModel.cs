/*
 * Drives a tabbed promotion list. A selection change calls Update on the tab at the selected
 * index. OnCreateView runs the base handling, then calls Reload on the tab at CurrentPosition. Its
 * owner must assign TabViewModels before either runs, and the list order decides which tab each
 * index means.
 */
using System.Collections.Generic;
using Shared.Business.Base;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Promotion
{
    public class PromotionInfoViewModel : BaseViewModel
    {
        public DelegateCommand<object> SelectionChangedCommand { get; set; }
        
        public List<IPromotionTab> TabViewModels { get; set; }

        private int _currentPosition;
        public int CurrentPosition
        {
            get => _currentPosition;
            set => SetProperty(ref _currentPosition, value);
        }


        public PromotionInfoViewModel()
        {
            SelectionChangedCommand = new DelegateCommand<object>(OnPageSelected);
        }

        private void OnPageSelected(object pos)
        {
            TabViewModels[(int)pos].Update();
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            RequestPromotion();
        }

        private void RequestPromotion()
        {
            TabViewModels[CurrentPosition].Reload();
        }
    }
}
