/*
 * Shows a member card's payment history by passing the card model and the page's list view to the
 * view model held in BindingContext.
 */
using Shared.Connect.Controller.Card;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;

namespace Shared.Business.Components.MemberCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentHistoryPage : LfContentPage
    {
        public PaymentHistoryPage(MemberCardV4Model cardDetail)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns the SfListView field; it also relies
            // on BindingContext already holding the view model.
            BindingContext.CastObject<PaymentHistoryPageViewModel>().UpdateParam(SfListView, cardDetail);
        }
    }
}
