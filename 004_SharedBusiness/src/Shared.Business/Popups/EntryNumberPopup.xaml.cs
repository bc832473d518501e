/*
 * Shows a bottom popup for entering a number: Show supplies a default parameter when given null,
 * then builds the popup, whose constructor passes the parameter to its view model.
 */
using Shared.Core.Extender;
using Shared.Core.Resources;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Core.Widget;

namespace Shared.Business.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryNumberPopup : BottomPopupPage
    {
        public EntryNumberPopup(EntryNumberParam param)
        {
            InitializeComponent();

            // Runs after InitializeComponent, which loads the XAML that would set this binding
            // context.
            BindingContext.CastObject<EntryNumberViewModel>().UpdateParam(param);
        }

        public static void Show(EntryNumberParam param)
        {
            // A null parameter gets a default titled with the Alert string, so the Title read
            // below never dereferences null.
            if (param == null)
                param = new EntryNumberParam { Title = Strings.Alert };

            LfPopupPage.Show(new EntryNumberPopup(param) { Title = param.Title });
        }
    }
}
