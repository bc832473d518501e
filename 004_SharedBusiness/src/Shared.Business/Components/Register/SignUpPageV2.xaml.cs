/*
 * Sign-up page that passes its registration parameters to its SignUpV2ViewModel binding context
 * right after the page's XAML is loaded.
 */
using Shared.Business.Components.Register;
using Shared.Core.Extender;
using Shared.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;

namespace Shared.Business.Components.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpPageV2 : LfContentPage
    {
        #region CONSTRUCTOR AND DESTRUCTOR
        public SignUpPageV2(RegisterParam registerParam)
        {
            InitializeComponent();
            // This must follow InitializeComponent, so the binding context is read only after the
            // XAML is loaded.
            this.BindingContext.CastObject<SignUpV2ViewModel>().UpdateParam(registerParam);
        }
        #endregion
    }
}
