/*
 * Shows a popup page and passes the vehicle type parameter given at construction to the view model
 * held in its binding context.
 */
using Rg.Plugins.Popup.Pages;
using Shared.Core.Extender;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Home.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleTypePopup : PopupPage
    {
        public VehicleTypePopup(VehicleTypeParam param)
        {
            InitializeComponent();
            // Runs after InitializeComponent builds the page, and expects the binding context to
            // be a VehicleTypeListViewModel.
            BindingContext.CastObject<VehicleTypeListViewModel>().UpdateParam(param);
        }
    }
}
