/*
 * Shows one history entry on a page that disables swipe-back.
 */
using Shared.Core;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryDetailPage : NoSwipeBackPage
    {
        public HistoryDetailPage(HistoryModel history, HistoryPageParam param)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets up the binding context that this call
            // casts to HistoryDetailViewModel and fills with the entry and parameters.
            BindingContext.CastObject<HistoryDetailViewModel>().UpdateParam(param, history);
        }
    }
}
