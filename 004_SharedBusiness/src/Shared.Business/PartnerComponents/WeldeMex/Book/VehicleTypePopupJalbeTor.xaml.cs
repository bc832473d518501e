/*
 * Shows a bottom-collapsing popup and, as soon as it is built, passes the given vehicle type
 * parameter to its view model.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Core.Extender;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleTypePopupJalbeTor : Popups.BottomCollapsePopup
    {
        public VehicleTypePopupJalbeTor(Components.Home.Confirm.VehicleTypeParam param)
        {
            InitializeComponent();
            // The parameter is passed on only after InitializeComponent, through the
            // BindingContext taken as a VehicleTypeListViewModel.
            BindingContext.CastObject<Components.Home.Confirm.VehicleTypeListViewModel>().UpdateParam(param);
        }
    }
}
