/*
 * Grid-based header whose layout comes entirely from its compiled XAML; the code-behind only loads
 * it.
 */
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Form {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WaitIndicatorHeader : Grid {
        public WaitIndicatorHeader() {
            InitializeComponent();
        }
    }
}
