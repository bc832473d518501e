/*
 * Builds the XAML page and passes the given member card model to its binding context, which must
 * be a GiftMoneyPageViewModel.
 */
using Shared.Connect.Controller.Card;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GiftMoneyPage : LfContentPage
    {
        public GiftMoneyPage(MemberCardV4Model model)
        {
            InitializeComponent();
            // Runs after InitializeComponent so the XAML content is loaded before the binding
            // context is cast and updated.
            BindingContext.CastObject<GiftMoneyPageViewModel>().UpdateParam(model);
        }
    }
}
