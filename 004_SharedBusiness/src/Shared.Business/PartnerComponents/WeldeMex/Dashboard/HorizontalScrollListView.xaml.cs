/*
 * Builds a StackLayout whose constructor passes the highlight list, its group and the display
 * limit to the view model held in its BindingContext.
 */
using System.Collections.Generic;
using Shared.Business.Components.Dashboard;
using Shared.Connect.Http.Sync.Model;
using Shared.Core.Extender;
using Xamarin.Forms;

namespace Shared.Business.PartnerComponents.WeldeMex.Dashboard
{
    public partial class HorizontalScrollListView : StackLayout
    {
        public HorizontalScrollListView(List<DashboardHighLight> list, HighlightGroup group, int maxDisplayItem)
        {
            InitializeComponent();

            // The BindingContext is read only after InitializeComponent has run.
            BindingContext.CastObject<HorizontalScrollListViewViewModel>()
                .UpdateData(list, group, maxDisplayItem);
        }
    }
}
