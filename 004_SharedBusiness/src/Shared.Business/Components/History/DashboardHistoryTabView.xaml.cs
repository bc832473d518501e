/*
 * Hosts the history tab: the grid builds its view model, which picks one of two history layouts
 * from the session's routes, then relays header visibility, page parameters and tab lifecycle
 * calls to that layout's binding context. Each relay does nothing when that binding context lacks
 * the matching interface.
 */
using Shared.Business.Components.Dashboard;
using Shared.Business.Components.History;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardHistoryTabView : Grid
    {
        public DashboardHistoryTabView(bool isVisibleHeaderTab, HistoryPageParam param = null)
        {
            InitializeComponent();

            // This must come after InitializeComponent, because it casts whatever BindingContext
            // the component setup left on the grid.
            var vm = BindingContext.CastObject<DashboardHistoryTabViewViewModel>();

            vm.UpdateParam(isVisibleHeaderTab, param);
        }
    }

    public class DashboardHistoryTabViewViewModel : ViewModel, ITabItem, ITabReload, ITabUpdate, ITabAppear
    {
        bool _isVisibleHeaderTab;
        public bool IsVisibleHeaderTab
        {
            set => SetProperty(ref _isVisibleHeaderTab, value);
            get => _isVisibleHeaderTab;
        }

        View _contentView;
        public View ContentView
        {
            set => SetProperty(ref _contentView, value);
            get => _contentView;
        }

        public DashboardHistoryTabViewViewModel()
        {
            // The tabbed layout is chosen only if some route in some region has the
            // BookingLimousine action type. With no regions, or no such route, the plain grid is
            // used.
            if (SessionStore.Current.Regions.Any(c => c.Value.Routes.Any(route => route.RouteOption.RouteActionType == RouteActionType.BookingLimousine)))
            {
                ContentView = new HistoryMainGridTabView();
            }
            else
            {
                ContentView = new HistoryMainGrid();
            }
        }

        public void UpdateParam(bool isVisibleHeaderTab, HistoryPageParam param)
        {
            IsVisibleHeaderTab = isVisibleHeaderTab;

            // A null param is passed on unchanged. Content whose binding context does not take
            // HistoryPageParam never receives it.
            if (ContentView.BindingContext is IUpdateParam<HistoryPageParam> paramGetter)
            {
                paramGetter.UpdateParam(param);
            }
        }

        public void OnTabReload()
        {
            // Reload always makes the header visible again before rebuilding, overriding the value
            // UpdateParam set.
            IsVisibleHeaderTab = true;

            OnCreateView();
        }

        public void OnTabUpdate()
        {
            // The lifecycle call is forwarded only when the layout's binding context is itself a
            // tab item.
            if (ContentView.BindingContext is ITabItem tabItem)
            {
                tabItem.OnTabUpdate();
            }
        }

        public void OnTabAppearView()
        {
            if (ContentView.BindingContext is ITabItem tabItem)
            {
                tabItem.OnTabAppearView();
            }
        }

        public void OnTabDisappearView()
        {
            if (ContentView.BindingContext is ITabItem tabItem)
            {
                tabItem.OnTabDisappearView();
            }
        }
    }
}
