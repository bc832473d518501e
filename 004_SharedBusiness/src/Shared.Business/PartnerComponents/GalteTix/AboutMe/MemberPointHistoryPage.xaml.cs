/*
 * Builds the page from its XAML, then hands the SfListView control to the page's view model.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.AboutMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberPointHistoryPage : LfContentPage
    {
        public MemberPointHistoryPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the SfListView field this line passes
            // on.
            BindingContext.CastObject<MemberPointHistoryPageViewModel>().SfListView = SfListView;
        }
    }
}
