/*
 * Adds a constructor that builds the view, then passes param, which may be null, to the view model
 * set as BindingContext.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfTabView.XForms;
using Shared.Core.Extender;
using Shared.Business.Components.History;
using FFImageLoading.Forms;
using Shared.Core.Widget;
using Shared.Core.Language;

namespace Shared.Business.PartnerComponents.GalteTix.History
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryTabViewGalteTix : Grid
    {
        public HistoryTabViewGalteTix(bool isVisibleHeaderTab, HistoryPageParam param = null)
        {
            InitializeComponent();

            // Relies on InitializeComponent having set the binding context before this line.
            base.BindingContext.CastObject<HistoryTabViewGalteTixViewModel>().UpdateParam(param);
        }
    }
}
