/*
 * Declares a page whose whole layout comes from its XAML, which is compiled at build time.
 */
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDetailPage : LfContentPage
    {
        public AccountDetailPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
