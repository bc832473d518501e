/*
 * Code-behind for a XAML page, compiled at build time, that adds no behavior beyond its markup.
 */
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.MemberCard {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletRechargePage : LfContentPage {
        public WalletRechargePage() {
            // Builds the controls declared in the XAML; without this call the page renders empty.
            InitializeComponent();
        }
    }
}
