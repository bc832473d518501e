/*
 * Builds a two-tab promotion view. The constructor takes the view model from the XAML binding
 * context, sets header visibility and registers the tab view models. Selecting a tab calls Update
 * on that tab. OnCreateView, OnTabReload and OnTabUpdate all call Reload on the tab at
 * CurrentPosition. Appear and disappear events pass to the base view model.
 */
using System.Collections.Generic;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Syncfusion.XForms.TabView;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionInfoTabView
    {
        public PromotionInfoTabView(bool isVisibleHeaderTab)
        {
            InitializeComponent();
            var viewModel = BindingContext.CastObject<PromotionInfoTabViewViewModel>();
            viewModel.IsVisibleHeaderTab = isVisibleHeaderTab;
            // The list order fixes tab indexes: 0 is the promotion code tab and 1 is the promotion
            // tab.
            viewModel.TabViewModels = new List<IPromotionTab>()
            {
                PromotionCodeTabView.ViewModel, PromotionTabView.ViewModel
            };
        }
    }

    public class PromotionInfoTabViewViewModel : Base.BaseViewModel, Models.ITabItem, Models.ITabReload, Models.ITabUpdate, Models.ITabAppear
    {
        private bool _isVisibleHeaderTab;
        public bool IsVisibleHeaderTab
        {
            get => _isVisibleHeaderTab;
            set => SetProperty(ref _isVisibleHeaderTab, value);
        }
        
        public Core.MVVM.DelegateCommand<object> SelectionChangedCommand { get; set; }
        
        public List<IPromotionTab> TabViewModels { get; set; }

        private int _currentPosition;
        public int CurrentPosition
        {
            get => _currentPosition;
            set => SetProperty(ref _currentPosition, value);
        }


        public PromotionInfoTabViewViewModel()
        {
            SelectionChangedCommand = new Core.MVVM.DelegateCommand<object>(OnPageSelected);
        }

        private void OnPageSelected(object pos)
        {
            // The parameter must be a boxed int that is a valid index. For example, 1 calls Update
            // on PromotionTabView's view model.
            TabViewModels[(int)pos].Update();
        }

        public override void OnCreateView()
        {
            RequestPromotion();
        }

        private void RequestPromotion()
        {
            // Only the visible tab reloads. With CurrentPosition at 0, only the promotion code tab
            // fetches data.
            TabViewModels[CurrentPosition].Reload();
        }

        public void OnTabReload()
        {
            OnCreateView();
        }

        public void OnTabUpdate()
        {
            RequestPromotion();
        }

        public void OnTabAppearView()
        {
            OnAppearView();
        }

        public void OnTabDisappearView()
        {
            OnDisappearView();
        }
    }
}
