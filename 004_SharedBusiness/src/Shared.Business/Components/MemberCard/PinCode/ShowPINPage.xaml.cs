/*
 * Page whose constructor passes a ShowPinParam to the ShowPinViewModel held as its binding
 * context.
 */
using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard.PinCode
{
    public partial class ShowPinPage : LfContentPage
    {
        public ShowPinPage(ShowPinParam param)
        {
            InitializeComponent();
            // The view model is not created here, so BindingContext must already hold a
            // ShowPinViewModel.
            ObjectExtender.CastObject<ShowPinViewModel>(BindingContext).UpdateParam(param);
        }
    }
}
