/*
 * Page that builds its XAML content, then hands the caller's bool callback to its view model.
 */
namespace Shared.Business.Components.Home.ViewCar {
    using System;
    using Shared.Core.Extender;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmExtraToAddressPage : Shared.Core.Widget.LfContentPage {

        public ConfirmExtraToAddressPage(System.Action<bool> callback) {
            InitializeComponent();

            // Must follow InitializeComponent, which supplies the binding context.
            this.BindingContext.CastObject<ConfirmExtraToAddressViewModel>().Callback = callback;
        }
    }
}
