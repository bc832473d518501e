/*
 * Shows a bottom collapsing popup and hands the caller's parameter to the view model held in its
 * binding context.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.PartnerComponents.WeldeMex.Book;
using Shared.Business.Popups;
using Shared.Core.Behavior;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.UI.Views;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavoriteCompanyPopup : BottomCollapsePopup
    {
        public FavoriteCompanyPopup(FavoriteCompanyParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent so that any binding context declared in the XAML
            // exists before it is cast.
            BindingContext.CastObject<FavoriteCompanyPopupViewModel>().UpdateParam(param);
        }
    }
}
