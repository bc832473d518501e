/*
 * Builds the page's XAML view, then passes the incoming parameter to the view model held in its
 * binding context.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.AssociateCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmAssociateCardPage : LfContentPage
    {
        public ConfirmAssociateCardPage(ConfirmAssociateCardParam confirmAssociateCardPageParam)
        {
            InitializeComponent();
            // Runs after InitializeComponent, since the binding context is only read here and is
            // expected to be a ConfirmAssociateCardViewModel.
            BindingContext.CastObject<ConfirmAssociateCardViewModel>().UpdateParam(confirmAssociateCardPageParam);
        }
    }
}
