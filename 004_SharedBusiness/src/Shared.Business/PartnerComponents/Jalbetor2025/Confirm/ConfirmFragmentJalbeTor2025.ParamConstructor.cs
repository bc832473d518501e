/*
 * Builds a confirmation view from its compiled XAML, then passes the confirm parameter on to the
 * view model held as its binding context.
 */
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Core.Extender;
using System;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.Jalbetor2025.Confirm
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmFragmentJalbeTor2025 : MainGrid
    {
        public ConfirmFragmentJalbeTor2025(ConfirmFragmentParam param)
        {
            InitializeComponent();

            // Runs after InitializeComponent so that the parameter reaches the view model only
            // once the XAML content has been built.
            this.BindingContext.CastObject<ConfirmFragmentJalbeTor2025ViewModel>().UpdateParam(param);
        }

        private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
        {

        }
    }
}
