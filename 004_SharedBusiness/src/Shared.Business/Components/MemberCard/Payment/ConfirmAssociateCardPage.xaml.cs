/*
 * Code-behind for a build-time-compiled XAML page whose constructor only loads its markup.
 */
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.Payment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmAssociateCardPage : LfContentPage
    {
        public ConfirmAssociateCardPage()
        {
            // Builds the controls declared in this page's XAML; without this call, the page shows
            // none of them.
            InitializeComponent();
        }
    }
}
