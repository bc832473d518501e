/*
 * Popup page that passes its constructor parameter to the view model in its binding context.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Extender;
using Shared.Connect;
using Shared.Core;

namespace Shared.Business.PartnerComponents.GalteTix.Book {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UtilitiesPopup : Shared.Core.Widget.LfPopupPage {
        public UtilitiesPopup(UtilitiesModalParam param) {
            InitializeComponent();
            // This runs after InitializeComponent loads the XAML, and it expects the binding
            // context to hold an UtilitiesModalViewModel.
            this.BindingContext.CastObject<UtilitiesModalViewModel>().UpdateParam(param);
        }
    }
}
