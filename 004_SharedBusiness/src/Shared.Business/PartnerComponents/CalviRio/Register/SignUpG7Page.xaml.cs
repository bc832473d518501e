/*
 * Code-behind for a sign-up page that passes the registration parameters and DateOfBirth to its
 * view model after loading the XAML.
 */
using Shared.Business.Components.Register;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.CalviRio.Register
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpG7Page : LfContentPage
    {
        public SignUpG7Page(RegisterParam registerParam)
        {
            InitializeComponent();

            // Placed after InitializeComponent, which loads the page's XAML, so that XAML is in
            // place before BindingContext is read.
            BindingContext.CastObject<SignUpG7ViewModel>().UpdateParam(registerParam, DateOfBirth);
        }
    }
}
