/*
 * Popup page that passes the caller's vehicle type parameter to its list view model once its XAML
 * is loaded.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Business.Components.Home.Confirm;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleTypePopupGalteTix : PopupPage
    {
        public VehicleTypePopupGalteTix(VehicleTypeParam param)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the view model is read from BindingContext.
            BindingContext.CastObject<VehicleTypeListViewModel>().UpdateParam(param);
        }
    }
}
