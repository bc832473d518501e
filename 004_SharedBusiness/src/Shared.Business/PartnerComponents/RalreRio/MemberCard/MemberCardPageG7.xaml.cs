/*
 * Builds a member card page from its XAML and passes the given card parameters to the page's view
 * model.
 */
using Shared.Business.Components.MemberCard;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.RalreRio.MemberCard
{
    /// <summary>
    /// Member Card G7 partner component
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberCardPageG7 : LfContentPage
    {
        public MemberCardPageG7(MemberCardParam response)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the binding context read here is the one the
            // loaded page holds.
            BindingContext.CastObject<MemberCardG7ViewModel>().LoadSucceed(response);
        }
    }
}
