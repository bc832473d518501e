/*
 * Defines a popup page whose content comes from its companion XAML, compiled at build time.
 */
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.WeldeMex.Book
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletNotEnoughPopup : LfPopupPage
    {
        public WalletNotEnoughPopup()
        {
            // Builds the XAML-declared controls, so code using them must come after this call.
            InitializeComponent();
        }
    }
}
