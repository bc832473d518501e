/*
 * Page whose constructor loads its markup, then hands the given parameter to the view model held
 * as its binding context.
 */
using Shared.Core.Widget;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListAssociateCardPage : LfContentPage
    {
        public ListAssociateCardPage(ListAssociateCardParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the markup-created binding context exists before
            // the cast.
            this.BindingContext.CastObject<ListAssociateCardViewModel>().UpdateParam(param);
        }
    }
}
