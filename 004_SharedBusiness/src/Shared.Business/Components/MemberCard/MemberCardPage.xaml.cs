/*
 * Builds the member card page and passes the supplied card data to its view model after the XAML
 * layout loads.
 */
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;
using Color = Shared.Core.Resources.Colors;

namespace Shared.Business.Components.MemberCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberCardPage
    {
        public MemberCardPage(MemberCardParam response)
        {
            InitializeComponent();

            // The view model is read from BindingContext only after InitializeComponent has
            // applied the XAML, and the response is handed over unchanged.
            BindingContext.CastObject<MemberCardViewModel>().LoadSucceed(response);
        }
    }
}
