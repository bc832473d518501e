/*
 * Page whose constructor loads its compiled XAML layout, then hands an optional parameter to its
 * binding context's view model.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.JalbeTor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChoosePaymentType : LfContentPage
    {
        public ChoosePaymentType(ChoosePaymentTypeViewModelParam choosePaymentTypeViewModelParam = null)
        {
            InitializeComponent();
            // The parameter defaults to null, so UpdateParam receives null when the page is
            // constructed without an argument.
            BindingContext.CastObject<ChoosePaymentTypeViewModel>().UpdateParam(choosePaymentTypeViewModelParam);
        }
    }
}
