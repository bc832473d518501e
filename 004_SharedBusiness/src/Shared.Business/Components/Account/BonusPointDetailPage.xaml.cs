/*
 * Builds the bonus point detail page from XAML, then passes its list view control to the page's
 * view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BonusPointDetailPage : LfContentPage
    {
        public BonusPointDetailPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the SfListView field and should leave
            // a BonusPointDetailViewModel in BindingContext.
            ObjectExtender.CastObject<BonusPointDetailViewModel>(BindingContext).SfListView = SfListView;
        }
    }
}
