/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time, with
 * no logic of its own beyond building that layout.
 */
using Shared.Business.Resources;
using Shared.Connect;
using Shared.Core.Converter;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    /// <summary>
    /// View Model: <see cref="AccountDetailV2ViewModel"/>
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDetailV2Page : LfContentPage
    {
        public AccountDetailV2Page()
        {
            // Builds the visual tree declared in the XAML; elements named there stay unset until
            // this call returns.
            InitializeComponent();
        }
    }
}
