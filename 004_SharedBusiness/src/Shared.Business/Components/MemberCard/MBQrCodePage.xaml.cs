/*
 * Builds a page from its compiled XAML, then passes its StackUnion element and the caller's
 * property object to the view model held in BindingContext.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Common;
using ZXing.Net.Mobile.Forms;

namespace Shared.Business.Components.MemberCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MbQrCodePage : LfContentPage
    {
        public MbQrCodePage(MbQrCodeProperty property)
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates StackUnion from the XAML before it is
            // passed on.
            BindingContext.CastObject<MbQrCodePageViewModel>().UpdateParam(StackUnion, property);
        }
    }
}
